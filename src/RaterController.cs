/*
 * Decides when to prompt the player to rate the game, and keeps the prompt history in saved
 * preferences. shouldAskForRater gates on level loads after a level result, and
 * shouldAskForRaterInMainMenu gates on multiplayer rounds played or won. Both stop once the prompt
 * has been shown maxAskCount times or the player has accepted. saveRaterDisplayed must be called
 * whenever a prompt is shown, because it stores the counts that later thresholds are measured
 * from. raterYesClicked records acceptance and opens the store page.
 */
using UnityEngine;


public class RaterController : MonoBehaviour {
	
	public static string iosReviewURL = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=";
	public static string iosReviewURLiOS7= "itms-apps://itunes.apple.com/app/id";
	public static string iosReviewURLiOS8= "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=";
	public static string iosReviewURLiOS8Sufix = "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";
	public static bool ios7ByDefault = true;
    public static string androidRatingUrl = "market://details?id=";
	public static string androidRatingUrlSufix = "/";
	
	public static int requiredLevelLoadsFirstTime = 12;
	public static int requiredLevelLoadsNextTime = 60;
	public static int maxAskCount = 2;
	
	public static bool recordRequired	= true;
	public static int starsRequired		= 1;

	public static bool showRaterInMenu = true;
	
	public static int requiredMultiRoundsFirstTime = 20;
	public static int requiredMultiWinsFirstTime = 5;
	public static int requiredMultiRoundsNextTime = 40;
	public static int requiredMultiWinsNextTime = 12;

	public static bool shouldAskForRater(bool isrecord, int stars)
	{
		// A level without a record blocks the prompt only while recordRequired is set.
		if (!isrecord && recordRequired)
		{
			return false;							
		}
		
		if (stars < starsRequired)
		{
			return false;
		}
		
		if (PrefsKeysMain.getRaterYesWasClicked())
		{
			return false;
		}
		
		int levelsLoaded = PrefsKeysMain.getLevelsLoaded();
		int ratedAtSceneCount = PrefsKeysMain.getRaterWasAskedAtSceneCount();
		int askCount = PrefsKeysMain.getRaterAskedCount();
		if (askCount >= maxAskCount)
		{
			return false;
		}
		
		// Example: the first ask needs more than 12 loads. If the first prompt was saved at load
		// 15, the second needs more than 60+15 = 75.
		int requiredLevelLoads = (askCount == 0)? requiredLevelLoadsFirstTime : requiredLevelLoadsNextTime + ratedAtSceneCount;
		if (levelsLoaded > requiredLevelLoads)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Remembers where the last prompt came from, so raterYesClicked reports the same source. It is
	/// not saved in preferences.
	/// </summary>
	private static bool isFromMulti = false;
	
	public static void saveRaterDisplayed(bool fromMulti = false)
	{
		isFromMulti = fromMulti;
		PrefsKeysMain.increaseRaterAskedCount(1);
		PrefsKeysMain.setRaterWasAskedAtSceneCount(PrefsKeysMain.getLevelsLoaded());
		PrefsKeysMain.setRaterAskedLastMultiRoundsPlayed(PrefsKeysMultiplayer.getMultiplayerRoundsCompleted());
		PrefsKeysMain.setRaterAskedLastMultiRoundsWon(PrefsKeysMultiplayer.getMultiplayerRoundsWon());
        AnalyticsController.reportRater(false, PrefsKeysMain.getRaterAskedCount(), fromMulti);
	}
	
	public static void raterYesClicked()
	{
		// Once set, neither prompt asks again.
		PrefsKeysMain.setRaterYesWasClicked(true);
        AnalyticsController.reportRater(true, PrefsKeysMain.getRaterAskedCount(), isFromMulti);
		// The link is androidRatingUrl followed by a fixed package id.
		Application.OpenURL( androidRatingUrl + "com.eltatra.dogsimulator2015" );
	}
	
	public static bool shouldAskForRaterInMainMenu() // asked only if they haven't been asked after they completed a multiplayer game
	{
		if (!showRaterInMenu)
		{
			return false;
		}
		
		if (!ConfigData.MULTIPLAYER_ENABLED || PrefsKeysMain.getRaterYesWasClicked())
		{
			return false;
		}
		
		int raterAskedCount = PrefsKeysMain.getRaterAskedCount();
		int multiRoundsWon = PrefsKeysMultiplayer.getMultiplayerRoundsWon();
		int multiRoundsPlayed = PrefsKeysMultiplayer.getMultiplayerRoundsCompleted();
		int lastMultiRoundsWon = PrefsKeysMain.getRaterAskedLastMultiRoundsWon();
		int lastMultiRoundsPlayed = PrefsKeysMain.getRaterAskedLastMultiRoundsPlayed();
		if (raterAskedCount >= maxAskCount)
		{
			return false;
		}
		
		if (raterAskedCount == 0)
		{
			// Either condition is enough: 5 wins or 20 rounds.
			if (multiRoundsWon >= requiredMultiWinsFirstTime || multiRoundsPlayed >= requiredMultiRoundsFirstTime)
			{
				return true;
			}
		}
		
		if (raterAskedCount > 0)
		{
			// Example: if the first prompt was shown at 5 wins and 14 rounds, the next menu prompt
			// needs 17 wins or 54 rounds.
			if (multiRoundsWon >= (requiredMultiWinsNextTime+lastMultiRoundsWon) || multiRoundsPlayed >= (requiredMultiRoundsNextTime+lastMultiRoundsPlayed))
			{
				return true;
			}
		}
		
		return false;
	}
}
