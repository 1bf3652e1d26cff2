/*
 * Counts the round down each frame while GameManager is enabled, clamps at zero and calls GameOver
 * there, which disables GameManager so GameOver runs once. The label shows whole seconds rounded
 * up, so 0.2 seconds left reads 1.
 */
using UnityEngine;

public class UICountdown : MonoBehaviour
{
    public UILabel label;

    void Update()
    {
        GameData gameData = GameManager.ins.gameData;
        if (GameManager.ins.enabled)
        {
            gameData.countdown = Mathf.Max(0, gameData.countdown - Time.deltaTime);
            if (gameData.countdown == 0)
                GameManager.ins.GameOver();
        }
        label.text = Mathf.CeilToInt(gameData.countdown).ToString();
    }

    public void OnMatch()
    {
        GameManager.ins.gameData.countdown += Settings.MatchAddTime;
    }
}
