/*
 * Drives one shared dialog. ShowDialog fills the title, the content and up to two button labels,
 * hiding the second button when button1 is null, and keeps onDone. OnButton hides the dialog
 * before calling onDone with the button index, so the callback can open another dialog and it
 * stays shown.
 */
using System;
using UnityEngine;

public class UIGenericDialog : MonoBehaviour
{
    public static UIGenericDialog ins;

    public GameObject grp;
    public UILabel titleLbl;
    public UILabel contentLbl;
    public UILabel[] buttonLbls;

    Action<int> onDone;

    void Awake()
    {
        ins = this;
    }

    public static void ShowDialog(string title, string content, string button0, string button1 = null, Action<int> onDone = null)
    {
        ins.titleLbl.text = title;
        ins.contentLbl.text = content;
        ins.buttonLbls[0].text = button0;
        ins.buttonLbls[1].text = button1;
        ins.buttonLbls[1].gameObject.SetActive(button1 != null);
        ins.onDone = onDone;
        ins.grp.SetActive(true);
    }

    public void OnButton(int index)
    {
        grp.SetActive(false);
        if (onDone != null)
            onDone(index);
    }
}
