/*
 * Starts a round in Start. GameOver disables this component, which stops UICountdown, then reports
 * the score and may ask for a review.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager ins;

    public GameData gameData;

    void Awake()
    {
        ins = this;
    }

    void Start()
    {
        gameData = new GameData { level = 1, countdown = Settings.Countdown };
        UITileManager.ins.OnFillEmpty();
        UITileManager.ins.ActiveUITiles(Settings.TileActiveInit);
        // PickTarget considers only active tiles that hold an emoji, so targets must be chosen
        // after the fill and activation above.
        Refs.ins.uiFindTargetManager.Init();
        LeanTween.dispatchEvent((int)Ins.EventID.GAME_READY);
    }

    public void GameOver()
    {
        enabled = false;
        SocialManager.ReportScore(gameData.score);
        if (ReviewManager.ShouldAskReview(gameData.score))
            ReviewManager.AskReview();
    }
}
