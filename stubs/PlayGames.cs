// Stand-in for the Play Games sign-in service, which is not rebuilt: it refuses sign-in on this
// machine and prints what it is asked.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform();
        }

        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Play Games: sign-in asked, refused");
            callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " for leaderboard " + board + " refused");
            callback(false);
        }
    }
}
