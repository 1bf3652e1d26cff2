/*
 * Gives global access, through ins set in Awake, to the target and countdown views.
 */
using UnityEngine;

public class Refs : MonoBehaviour
{
    public static Refs ins;

    public UIFindTargetManager uiFindTargetManager;
    public UICountdown uiCountdown;

    void Awake()
    {
        ins = this;
    }
}
