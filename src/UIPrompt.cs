/*
 * Slides a text prompt in to inY, holds it there, then slides it back out to outY; GAME_READY
 * parks it at outY first.
 */
using UnityEngine;

public class UIPrompt : MonoBehaviour, IWindow {
    public float inY;
    public float outY;
    public UILabel contentLbl;
    public float duration = 1f;
    public float moveDuration = 0.5f;

    void Awake() {
        LeanTween.addListener(this.gameObject, (int)Ins.EventID.GAME_READY, OnGameReady);
    }

    void OnGameReady(LTEvent e) {
        transform.SetLocalY(outY);
    }

    public void Prompt(string text) {
        contentLbl.text = text;
        Show();
    }

    public void Show() {
        LeanTween.moveLocalY(gameObject, inY, moveDuration).setEase(LeanTweenType.easeOutQuad);
        // Restarting the timer keeps repeated prompts visible. Hide fires duration + moveDuration
        // after the latest Show, 1.5 seconds with the defaults.
        CancelInvoke("Hide");
        Invoke("Hide", duration + moveDuration);
    }

    public void Hide() {
        LeanTween.moveLocalY(gameObject, outY, moveDuration).setEase(LeanTweenType.easeInQuad);
    }
}
