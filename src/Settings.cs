/// <summary>
/// Shared tuning values, preference keys, dialog texts and analytics event names. The countdown and
/// hint values are in seconds.
/// </summary>
public static class Settings
{
    /// <summary>
    /// Seconds a round starts with. UICountdown subtracts each frame's deltaTime and ends the game
    /// at zero.
    /// </summary>
    public const float Countdown = 60;
    /// <summary>
    /// How many tiles GameManager activates when a round starts.
    /// </summary>
    public const int TileActiveInit = 12;
    public const int TileActiveAdd = 1;
    public const int ScorePerMatch = 10;
    public const int ScoreAddPerLevel = 5;
    public const float IncorrectMatchPunish = 3;
    public const float MatchAddTime = 1;
    /// <summary>
    /// Seconds a target may stay unsolved before UIFindTargetManager hints the tiles that show it.
    /// </summary>
    public const float HintTime = 5;
    public const float kTileSizeW = 100;
    public const float kTileSizeH = 100;

    public const string LeaderboardId = "leaderboard_high_score";
    public const string ReviewURLGooglePlay = "https://example.com/review";

    public const string PrefLoveGame = "love_game";
    public const string PrefDontLoveGame = "dont_love_game";
    public const string PrefAskReviewVersion = "ask_review_version";
    public const string PrefPaidUser = "paid_user";
    public const int AskReviewScore = 50;
    public const int ReviewRewardCoins = 100;

    public const string AskLoveGameTitle = "Enjoying the game?";
    public const string AskLoveGameContent = "Do you love it?";
    public const string AskLoveGameNo = "No";
    public const string AskLoveGameYes = "Yes!";
    public const string AskLoveGameReviewTitle = "Thank you!";
    public const string AskReviewTitle = "New version!";
    /// <summary>
    /// {0} is a composite-format placeholder for a number.
    /// </summary>
    public const string AskReviewContent = "Rate the game? Here are {0} coins.";
    public const string AskReviewNo = "Not now";
    public const string AskReviewYes = "Rate";

    public const string EventAskLoveGame = "love_game";
    public const string EventAskLoveGameYes = "love_game_yes";
    public const string EventAskLoveGameNo = "love_game_no";
    public const string EventAskReview = "review";
    public const string EventAskReviewYes = "review_yes";
    public const string EventAskReviewNo = "review_no";
    public const string EventMonetize = "monetize";
}
