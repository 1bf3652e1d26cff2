/*
 * These xUnit tests drive a built Scene through text commands such as "tap x y", "wait n", "buy i"
 * and "press b", then check game data, dialogs, coin counts and console text. xUnit makes a new
 * instance for each test. The constructor sends Console output to a StringWriter so assertions can
 * search logged lines, then runs the scene one step. Parallel runs are disabled because Console
 * and the static singletons read here are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using Ads;
using Billing;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    Scene scene = Scene.Build();
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // Redirect before the first Run so that startup output is captured too.
        Console.SetOut(output);
        scene.Run(1);
    }

    GameData Data => GameManager.ins.gameData;
    UIGenericDialog Dialog => UIGenericDialog.ins;

    /// <summary>
    /// Returns the first active tile whose emoji is among the target sprites (target true) or is
    /// not (target false). First throws if no such tile exists.
    /// </summary>
    UITile Shown(bool target) => scene.tiles.First(t => t.gameObject.activeSelf && scene.targetSprites.Any(s => s.spriteName == t.tile.emoji.spriteName) == target);

    /// <summary>
    /// Taps by grid coordinates, the same way a command-line player would.
    /// </summary>
    void Tap(UITile t) => scene.Execute("tap " + t.tile.x + " " + t.tile.y);

    int ShownCount() => scene.tiles.Count(t => t.gameObject.activeSelf && !t.tile.IsEmpty);

    [Fact]
    public void TapOnTargetScoresAndRefillsWrongTapCostsTime()
    {
        float countdown = Data.countdown;
        Tap(Shown(false));
        // A wrong tap takes IncorrectMatchPunish plus one more off the countdown. Precision 0
        // compares the values after rounding to whole numbers.
        Assert.Equal(countdown - Settings.IncorrectMatchPunish - 1, Data.countdown, 0);
        Assert.Equal(0, Data.score);

        int shown = ShownCount();
        // Read the emoji before tapping, because the tapped tile's content changes afterwards.
        Emoji solved = Shown(true).tile.emoji;
        Tap(Shown(true));
        Assert.Equal(Settings.ScorePerMatch, Data.score);
        // A correct tap leaves TileActiveAdd more non-empty active tiles than before.
        Assert.Equal(shown + Settings.TileActiveAdd, ShownCount());
        Assert.DoesNotContain(scene.targetSprites, s => s.spriteName == solved.spriteName);
    }

    [Fact]
    public void GameOverReportsScoreAndIgnoresTaps()
    {
        // After waiting 61 the game is over. The score report and the closed dialog show this, and
        // later taps leave match at 0.
        scene.Execute("wait 61");
        Assert.Contains("score 0 for leaderboard " + Settings.LeaderboardId, output.ToString());
        Assert.False(Dialog.grp.activeSelf);
        Tap(Shown(true));
        Assert.Equal(0, Data.match);
    }

    [Fact]
    public void UnpaidStoreFailsAndHasNoVideo()
    {
        scene.Execute("coins");
        scene.Execute("buy 0");
        Assert.Contains("Toast: Please wait...", output.ToString());
        Assert.Equal("Purchase failed", Dialog.titleLbl.text);
        Assert.False(UIToast.ins.grp.activeSelf);
        scene.Execute("buy 2");
        Assert.Equal("Offer not available", Dialog.titleLbl.text);
        Assert.Equal(0, Coin.GetCount());
    }

    [Fact]
    public void PaidPurchaseGrantsVolumeTimesQuantity()
    {
        BillingService.answer = PurchaseResult.Succeeded;
        BillingService.quantity = 2;
        scene.Execute("coins");
        scene.Execute("buy 1");
        // Two units at a total of 1000 coins means item 1 carries 500 coins each.
        Assert.Equal(1000, Coin.GetCount());
        Assert.True(PlayerPrefs.HasKey(Settings.PrefPaidUser));
        Assert.False(UIToast.ins.grp.activeSelf);
    }

    [Fact]
    public void CancelledPurchaseOnlyHidesToast()
    {
        BillingService.answer = PurchaseResult.Cancelled;
        scene.Execute("coins");
        scene.Execute("buy 0");
        Assert.False(UIToast.ins.grp.activeSelf || Dialog.grp.activeSelf);
    }

    [Fact]
    public void CompletedVideoGrantsReward()
    {
        // Loading 25 makes offer 2 available, unlike the unpaid test, where it reports "Offer not
        // available".
        AdNetwork.Load(25);
        scene.Execute("coins");
        scene.Execute("buy 2");
        Assert.Equal(25, Coin.GetCount());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void GameOverAsksLoveTheGame(int button)
    {
        // Runs once with each button. Button 1 leads to the rate button, the reward coins and the
        // store URL; button 0 leads to none of them.
        Data.score = Settings.AskReviewScore;
        scene.Execute("wait 61");
        Assert.Equal(Settings.AskLoveGameTitle, Dialog.titleLbl.text);
        Assert.False(ReviewManager.ShouldAskReview(Settings.AskReviewScore));
        scene.Execute("press " + button);
        scene.Execute("press 1");
        Assert.Equal(button == 1, ReviewManager.ShouldShowRateButton());
        Assert.Equal(button * Settings.ReviewRewardCoins, Coin.GetCount());
        Assert.Equal(button == 1, output.ToString().Contains("OpenURL: " + Settings.ReviewURLGooglePlay));
    }

    [Fact]
    public void ScreenshotIsWrittenWhereTheManagerLooks()
    {
        bool result = false;
        ScreenshotManager.ins.TakeScreenshot();
        // Setting the callback after TakeScreenshot still works, because the result only arrives
        // during the following scene.Run(1).
        ScreenshotManager.ins.callback = ok => result = ok;
        scene.Run(1);
        Assert.True(result && File.Exists(ScreenshotManager.ins.GetScreenshotPath()));
    }

    [Fact]
    public void PromptSlidesInAndOut()
    {
        scene.Execute("prompt hello");
        Assert.Equal("hello", scene.prompt.contentLbl.text);
        Assert.Equal(scene.prompt.inY, scene.prompt.transform.localPosition.y);
        // The prompt sits at inY at once and reaches outY after two seconds.
        scene.Execute("wait 2");
        Assert.Equal(scene.prompt.outY, scene.prompt.transform.localPosition.y);
    }

    [Fact]
    public void MenuTileShowsEmojiAtItsScale()
    {
        scene.Execute("menu 3");
        Assert.Equal(Emoji.Objects[3].spriteName, scene.menuTile.sprite.spriteName);
        Assert.Equal(scene.menuTile.spriteScale, scene.menuTile.sprite.transform.localScale.x);
    }

    [Fact]
    public void SignInAndLeaderboardReachTheirStandIns()
    {
        // One command logs both the refused sign-in and the ThisWeek leaderboard request.
        scene.Execute("leaderboard");
        Assert.Contains("sign-in asked, refused", output.ToString());
        Assert.Contains("show " + Settings.LeaderboardId + ", ThisWeek", output.ToString());
    }
}
