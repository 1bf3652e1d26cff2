using UnityEngine;

/// <summary>
/// Review manager.
/// This is responsible to hanle review and rate operations.
/// </summary>
public class ReviewManager : MonoBehaviour 
{
	/// <summary>
	/// Review this instance.
	/// </summary>
	public static void Review()
	{
		// Opening the store also counts as having asked for this version.
		Application.OpenURL(Settings.ReviewURLGooglePlay);

		TouchAskReviewVersion();
	}

	/// <summary>
	/// Shoulds the show rate button.
	/// This is used to decide if the mod button onscreen should be shown or not.
	/// </summary>
	/// <returns><c>true</c>, if show rate button was shoulded, <c>false</c> otherwise.</returns>
	public static bool ShouldShowRateButton()
	{
		// True only after a Yes to the love-game question, since a No deletes this key.
		return PlayerPrefs.HasKey(Settings.PrefLoveGame);
	}

	/// <summary>
	/// Shoulds the ask review.
	/// Check if should ask review and under what conditions
	/// </summary>
	/// <returns><c>true</c>, if ask review was shoulded, <c>false</c> otherwise.</returns>
	/// <param name="score">Score.</param>
	public static bool ShouldAskReview(int score)
	{
		// Avoid asking review for little scores.
		if( score < Settings.AskReviewScore) return false;

		// Ask review for a new versions of the code
		System.Version version = ParseVersionFromPlayerPrefs( Settings.PrefAskReviewVersion );
		// Versions compare numerically per component, so a stored "1.2.0" against a current
		// "1.10.0" asks again, because 10 > 2.
		System.Version current = new System.Version( new TrackedBundleVersion().current.version );		
		return current > version;
	}

	/// <summary>
	/// Asks the review.
	/// </summary>
	public static void AskReview()
	{
		// If already love game show a dialog to ask to review
		if( PlayerPrefs.HasKey(Settings.PrefLoveGame) )
		{
			AskReviewUpdate();
		}
		// Ask to love game first
		else
		{
			AskLoveGame();
		}

		// This is recorded whichever dialog was shown and whatever the answer, so ShouldAskReview
		// stays false until the version changes.
		TouchAskReviewVersion();
	}

	/// <summary>
	/// Cmds the ask love game.
	/// </summary>
	[ContextMenu("AskLoveGame")]
	public void CmdAskLoveGame()
	{
		AskLoveGame();
	}

	/// <summary>
	/// Asks if you love the game.
	/// </summary>
	public static void AskLoveGame()
	{
		// No is passed before Yes, so the handler reads index 1 as Yes and any other index as No.
		UIGenericDialog.ShowDialog( Settings.AskLoveGameTitle
			, Settings.AskLoveGameContent
			, Settings.AskLoveGameNo
			, Settings.AskLoveGameYes
			, OnAskLoveGameDone
		);

		GAUtils.NewDesignEvent(Settings.EventAskLoveGame);
	}

	/// <summary>
	/// Raises the ask love game done event.
	/// </summary>
	/// <param name="btnIdx">Button index.</param>
	private static void OnAskLoveGameDone( int btnIdx )
	{
		// Yes
		if( btnIdx == 1)
		{
			// The love and don't-love keys are kept mutually exclusive.
			if( PlayerPrefs.HasKey( Settings.PrefDontLoveGame ) )
				PlayerPrefs.DeleteKey( Settings.PrefDontLoveGame );
			
			// Save that you love the game
			PlayerPrefs.SetInt(Settings.PrefLoveGame, 1);
			// Saved at once so the answer persists even if the app is killed before Unity writes
			// prefs on quit.
			PlayerPrefs.Save();

			AskLoveGameReview();

			GAUtils.NewDesignEvent(Settings.EventAskLoveGameYes);
		}
		// No
		else
		{
			if( PlayerPrefs.HasKey( Settings.PrefLoveGame ) )
				PlayerPrefs.DeleteKey( Settings.PrefLoveGame );
			
			PlayerPrefs.SetInt(Settings.PrefDontLoveGame, 1);
			PlayerPrefs.Save();
			
			GAUtils.NewDesignEvent(Settings.EventAskLoveGameNo);
		}
	}

	/// <summary>
	/// Cmds the ask love game review.
	/// </summary>
	[ContextMenu("AskLoveGameReview")]
	public void CmdAskLoveGameReview()
	{
		AskLoveGameReview();
	}

	/// <summary>
	/// Asks the love game review.
	/// </summary>
	public static void AskLoveGameReview()
	{
		// Coins are granted before the dialog appears, so they are paid whichever button is
		// pressed.
		RewardRate();
		
		UIGenericDialog.ShowDialog( Settings.AskLoveGameReviewTitle 
		    , string.Format( Settings.AskReviewContent, Settings.ReviewRewardCoins)
		    , Settings.AskReviewNo
		    , Settings.AskReviewYes
		    , OnAskLoveGameReviewDone 
		    );
		
		GAUtils.NewDesignEvent(Settings.EventAskReview);
	}
	
	/// <summary>
	/// Raises the ask love game review done event.
	/// </summary>
	/// <param name="btnIdx">Button index.</param>
	private static void OnAskLoveGameReviewDone( int btnIdx )
	{
		// Yes
		if( btnIdx == 1)
		{
			Review();
			
			GAUtils.NewDesignEvent(Settings.EventAskReviewYes);
		}
		// No
		else
		{						
			GAUtils.NewDesignEvent(Settings.EventAskReviewNo);
		}
	}

	/// <summary>
	/// Cmds the ask review update.
	/// </summary>
	[ContextMenu("AskReviewUpdate")]
	public void CmdAskReviewUpdate()
	{
		AskReviewUpdate();
	}

	/// <summary>
	/// Asks the review update.
	/// </summary>
	public static void AskReviewUpdate()
	{
		// Same reward and handler as AskLoveGameReview; only the title differs.
		RewardRate();
		
		// Show a dialog to ask for users to review the game
		UIGenericDialog.ShowDialog( Settings.AskReviewTitle 
		    , string.Format( Settings.AskReviewContent, Settings.ReviewRewardCoins)
		    , Settings.AskReviewNo
		    , Settings.AskReviewYes
		    , OnAskLoveGameReviewDone 
		    );

		GAUtils.NewDesignEvent(Settings.EventAskReview);
	}

	/// <summary>
	/// Touchs the ask review version.
	/// </summary>
	private static void TouchAskReviewVersion()
	{
		// Save the current version string, avoid reasking until a new version is released
		PlayerPrefs.SetString(Settings.PrefAskReviewVersion, new TrackedBundleVersion().current.version );		
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Parses the version from player prefs.
	/// Utility function to load a version that is stored a string in PlayerPrefs
	/// </summary>
	/// <returns>The version from player prefs.</returns>
	/// <description>Loads a version string into a System.Version object.</description>
	/// <param name="key">Key for the player prefs string.</param>
	private static System.Version ParseVersionFromPlayerPrefs(string key)
	{
		// A missing key and an unparseable string both yield 0.0.0, so any current version above
		// that counts as newer.
		string versionStr = PlayerPrefs.GetString(key, "0.0.0");
		System.Version version = new System.Version( "0.0.0" );
		try {
			version = new System.Version(versionStr);
		} catch( System.Exception e )
		{
			Debug.Log( e );
		}		
		return version;
	}
	
	/// <summary>
	/// Rewards the rate action
	/// </summary>
	private static void RewardRate()
	{
		Coin.SetCount( Coin.GetCount() + Settings.ReviewRewardCoins );
		
		LeanTween.dispatchEvent((int)Ins.EventID.COIN_UPDATED);
	}
}
