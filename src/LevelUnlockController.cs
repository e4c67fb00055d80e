/// <summary>
/// Opens a locked level bought with gems (the caller takes the gems).
/// </summary>
public static class LevelUnlockController
{
	public static void unlockLevel(int gemCost, LevelParams level)
	{
		PrefsKeys.initializeLevel(level, true);
		PrefsKeys.setLevelKeyBool(level, PrefsKeys.LevelKey.Unlocked, true);
		PrefsKeys.setLevelKeyBool(level, PrefsKeys.LevelKey.Purchased, true);
		Levels.Instance.getLevelPrefs(level);
		GeneralStatsCounter.Instance.addTotalGemsSpent(gemCost, PrefsKeysMain.PurchaseCategory.Level);
		AnalyticsController.reportBuy("level", level.makeString(), 0, gemCost);
	}
}
