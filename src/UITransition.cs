/*
 * Shows or hides a window by activating its own GameObject. Shown reports that object's own active
 * flag.
 */
using UnityEngine;

public class UITransition : MonoBehaviour
{
    public bool Shown
    {
        get { return gameObject.activeSelf; }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
