/*
 * One shared toast. ShowToast logs the text, sets the label and shows the group, which stays shown
 * until Hide is called.
 */
using UnityEngine;

public class UIToast : MonoBehaviour
{
    public static UIToast ins;

    public GameObject grp;
    public UILabel label;

    void Awake()
    {
        ins = this;
    }

    public static void ShowToast(string text)
    {
        Debug.Log("Toast: " + text);
        ins.label.text = text;
        ins.grp.SetActive(true);
    }

    public static void Hide()
    {
        ins.grp.SetActive(false);
    }
}
