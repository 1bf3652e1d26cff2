/*
 * Activates the Google Play Games platform on Awake, signs the local user in on Start, and posts
 * scores to a leaderboard, by default Settings.LeaderboardId, only logging whether each step
 * succeeded.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
	private static System.Action<bool> eq;

	void Awake()
	{
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		// Activation runs in Awake, before Start authenticates, so the Social calls go through
		// Play Games.
		GooglePlayGames.PlayGamesPlatform.Activate();
	}

	void Start()
	{
		Authenticate();
	}

	public static void Authenticate()
	{		
		Social.localUser.Authenticate( OnAuthenticate );
	}

	private static void OnAuthenticate(bool success)
	{
		Debug.Log (success ? "Authenticated" : "Failed to authenticate");
	}

	public static void ReportScore(long score)
	{
		ReportScore(score, Settings.LeaderboardId);
	}

	public static void ReportScore(long score, string leaderboardId)
	{
		Social.ReportScore(score, leaderboardId, success => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}

	public static void ShowLeadboard()
	{
		PlayGameServices.showLeaderboard(Settings.LeaderboardId,GPGLeaderboardTimeScope.ThisWeek);
	}
}
