/// <summary>
/// Reports on the tutorials: the time-to-upgrade steps and the night mode unlock.
/// </summary>
public static class AnalyticsTutorials
{
	public static void nightModeUnlockedLevelDisplayed()
	{
		// Sent with no values, as an event name with an empty dictionary.
		AnalyticsController.sendEvent("nightModeUnlockedLevelDisplayed");
	}

	/// <summary>
	/// step is the tutorial step the player was on when the action happened.
	/// </summary>
	public static void timeToUpgradeBoughtCharacter(int step, string characterName)
	{
		AnalyticsController.sendEvent("timeToUpgradeBoughtCharacter", "step", step, "character", characterName);
	}

	public static void timeToUpgradeClicked(int step)
	{
		AnalyticsController.sendEvent("timeToUpgradeClicked", "step", step);
	}

	public static void timeToUpgradeCustomisationOpened(int step)
	{
		AnalyticsController.sendEvent("timeToUpgradeCustomisationOpened", "step", step);
	}

	/// <summary>
	/// The level goes through levelName, so a null level is reported as "none".
	/// </summary>
	public static void timeToUpgradeLevelOpenedAfter(int step, string characterName, LevelParams level)
	{
		AnalyticsController.sendEvent("timeToUpgradeLevelOpenedAfter", "step", step, "character", characterName,
		                              "level", AnalyticsController.levelName(level));
	}
}
