// Stand-in for the leaderboard plugin: prints which leaderboard and time scope it was asked to show.
using UnityEngine;

public enum GPGLeaderboardTimeScope
{
    ThisWeek
}

public static class PlayGameServices
{
    public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
    {
        Debug.Log("Leaderboard plugin: show " + leaderboardId + ", " + timeScope);
    }
}
