using UnityEngine;

/// <summary>
/// The player's main prefs: resources, first launch and versions, settings, counters of play, purchases,
/// shares and the rater, each under its own key (the statistics under their cloud names), over SimpleCrypt.
/// </summary>
public static class PrefsKeysMain
{
	public enum ResourcesSource {None, Bonus, Collected, Combo, Interaction, Multiplayer, SocialReward, TimeChallege};
	public enum PurchaseCategory {Character, Hat, Collar, Glasses, Shoes, Level};

	// the build's version code, as the player settings give it; the host sets it
	public static int CURRENT_VERSION = 0;

	public static string gold = "gold";
	public static string gems = "gems";
	public static string firstLaunch = "firstLaunch";
	public static string adsEnabled = "adsEnabled";
	public static string quality = "quality";
	public static string defaultQuality = "defaultQuality";
	public static string musicVolume = "musicVolume";
	public static string raterAskedCount = "raterAskedCount";
	public static string raterYesWasClicked = "raterYesWasClicked";
	public static string purchaseMadeSinceLastInapp = "purchaseMadeSinceLastInapp";
	public static string purchaseMadeSinceLastInappVerified = "purchaseMadeSinceLastInappVerified";
	public static string inappVerifiedBoughtCount = "inappVerifiedBoughtCount";
	public static string launchCnt = "launchCnt";
	public static string totalLevelsLoaded = "totalLevelsLoaded";
	public static string totalScenesLoaded = "totalScenesLoaded";
	public static string totalApplicationActivations = "totalApplicationActivations";
	public static string totalGoldCollected = "totalGoldCollected";
	public static string totalGemsCollected = "totalGemsCollected";
	public static string totalGoldSpent = "totalGoldSpent";
	public static string totalGemsSpent = "totalGemsSpent";
	public static string totalGoldBought = "totalGoldBought";
	public static string totalGemsBought = "totalGemsBought";
	public static string successFBShares = "successFBShares";
	public static string rewardedFBShares = "rewardedFBShares";
	public static string successTwitterShares = "successTwitterShares";
	public static string rewardedTwitterShares = "rewardedTwitterShares";
	public static string inappBoughtCount = "inappBoughtCount";
	public static string raterAskedLastMultiRoundsPlayed = "raterAskedLastMultiRoundsPlayed";
	public static string raterAskedLastMultiRoundsWon = "raterAskedLastMultiRoundsWon";
	public static string raterWasAskedAtSceneCount = "raterWasAskedAtSceneCount";
	public static string firstVersion = "firstVersion";
	public static string lastVersion = "lastVersion";
	public static string totalTimePlayed = "totalTimePlayed";
	public static string totalTimeApplicationActive = "totalTimeApplicationActive";
	public static string totalInappValue = "totalInappValue";
	public static string lastInappValue = "lastInappValue";
	public static string lastInappGameplayTime = "lastInappGameplayTime";
	public static string totalinappVerifiedValue = "totalinappVerifiedValue";
	public static string lastinappVerifiedValue = "lastinappVerifiedValue";
	public static string lastinappVerifiedGameplayTime = "lastinappVerifiedGameplayTime";

	//----------------------------------------
	// resources
	//----------------------------------------
	public static int getGold()
	{
		return SimpleCrypt.GetInt(gold, 0);
	}

	public static void setGold(int val)
	{
		SimpleCrypt.SetInt(gold, Mathf.Clamp(val, CharacterClampedData.minGold, CharacterClampedData.maxGold));
	}

	// only a gain is added
	public static void addGoldPositive(int val)
	{
		if(val > 0)
		{
			setGold(getGold() + val);
		}
	}

	public static int getGems()
	{
		return SimpleCrypt.GetInt(gems, 0);
	}

	public static void setGems(int val)
	{
		SimpleCrypt.SetInt(gems, Mathf.Clamp(val, CharacterClampedData.minGems, CharacterClampedData.maxGems));
	}

	// a total by source or category, as CloudStatistics reads it: "totalGoldSpent" + "Hat"
	public static void addDetailedStat(string key, int val)
	{
		if (val > 0)
		{
			SimpleCrypt.SetInt(key, SimpleCrypt.GetInt(key, 0) + val);
		}
	}

	//----------------------------------------
	// launch, versions, settings
	//----------------------------------------
	public static bool getFirstLaunch()
	{
		return SimpleCrypt.GetInt(firstLaunch, 1) == 1;
	}

	public static void setFirstLaunch(bool val)
	{
		SimpleCrypt.SetInt(firstLaunch, val ? 1 : 0);
	}

	public static int getCurrentVersion()
	{
		return CURRENT_VERSION;
	}

	public static bool getAdsEnabled()
	{
		return SimpleCrypt.GetInt(adsEnabled, 1) == 1;
	}

	public static void setAdsEnabled(bool val)
	{
		SimpleCrypt.SetInt(adsEnabled, val ? 1 : 0);
	}

	public static int getDefaultQuality()
	{
		return SimpleCrypt.GetInt(defaultQuality, 0);
	}

	public static int getQuality()
	{
		return SimpleCrypt.GetInt(quality, getDefaultQuality());
	}

	public static float getMusicVolume()
	{
		return SimpleCrypt.GetFloat(musicVolume, 1f);
	}

	//----------------------------------------
	// rater
	//----------------------------------------
	public static int getRaterAskedCount()
	{
		return SimpleCrypt.GetInt(raterAskedCount, 0);
	}

	public static void increaseRaterAskedCount(int val)
	{
		SimpleCrypt.SetInt(raterAskedCount, getRaterAskedCount() + val);
	}

	public static bool getRaterYesWasClicked()
	{
		return SimpleCrypt.GetInt(raterYesWasClicked, 0) == 1;
	}

	public static void setRaterYesWasClicked(bool val)
	{
		SimpleCrypt.SetInt(raterYesWasClicked, val ? 1 : 0);
	}

	//----------------------------------------
	// purchases
	//----------------------------------------
	public static void setPurchaseMadeSinceLastInapp(bool val)
	{
		SimpleCrypt.SetInt(purchaseMadeSinceLastInapp, val ? 1 : 0);
	}

	public static void setPurchaseMadeSinceLastInappVerified(bool val)
	{
		SimpleCrypt.SetInt(purchaseMadeSinceLastInappVerified, val ? 1 : 0);
	}

	public static int getinapsVerifiedBought()
	{
		return getinapsVerifiedBought(0);
	}

	public static int getinapsVerifiedBought(int defaultVal)
	{
		return SimpleCrypt.GetInt(inappVerifiedBoughtCount, defaultVal);
	}

	public static void setinapsVerifiedBought(int val)
	{
		SimpleCrypt.SetInt(inappVerifiedBoughtCount, val);
	}

	public static void addinapsVerifiedBought(int val)
	{
		setinapsVerifiedBought(getinapsVerifiedBought(0) + val);
	}

	public static void addinapsVerifiedValue(float val)
	{
		setinapsVerifiedValue(getinapsVerifiedValue() + val);
	}

	//----------------------------------------
	// counters
	//----------------------------------------
	public static int getLaunchCnt()
	{
		return SimpleCrypt.GetInt(launchCnt, 0);
	}

	public static void setLaunchCnt(int val)
	{
		SimpleCrypt.SetInt(launchCnt, val);
	}

	public static int getLevelsLoaded()
	{
		return SimpleCrypt.GetInt(totalLevelsLoaded, 0);
	}

	public static void setLevelsLoaded(int val)
	{
		SimpleCrypt.SetInt(totalLevelsLoaded, val);
	}

	public static int getScenesLoaded()
	{
		return SimpleCrypt.GetInt(totalScenesLoaded, 0);
	}

	public static void setScenesLoaded(int val)
	{
		SimpleCrypt.SetInt(totalScenesLoaded, val);
	}

	public static int getTotalAppActiveCnt()
	{
		return SimpleCrypt.GetInt(totalApplicationActivations, 0);
	}

	public static void setTotalAppActiveCnt(int val)
	{
		SimpleCrypt.SetInt(totalApplicationActivations, val);
	}

	public static int getTotalGoldCollected()
	{
		return SimpleCrypt.GetInt(totalGoldCollected, 0);
	}

	public static void setTotalGoldCollected(int val)
	{
		SimpleCrypt.SetInt(totalGoldCollected, val);
	}

	public static int getTotalGemsCollected()
	{
		return SimpleCrypt.GetInt(totalGemsCollected, 0);
	}

	public static void setTotalGemsCollected(int val)
	{
		SimpleCrypt.SetInt(totalGemsCollected, val);
	}

	public static int getTotalGoldSpent()
	{
		return SimpleCrypt.GetInt(totalGoldSpent, 0);
	}

	public static void setTotalGoldSpent(int val)
	{
		SimpleCrypt.SetInt(totalGoldSpent, val);
	}

	public static int getTotalGemsSpent()
	{
		return SimpleCrypt.GetInt(totalGemsSpent, 0);
	}

	public static void setTotalGemsSpent(int val)
	{
		SimpleCrypt.SetInt(totalGemsSpent, val);
	}

	public static int getTotalGoldBought()
	{
		return SimpleCrypt.GetInt(totalGoldBought, 0);
	}

	public static void setTotalGoldBought(int val)
	{
		SimpleCrypt.SetInt(totalGoldBought, val);
	}

	public static int getTotalGemsBought()
	{
		return SimpleCrypt.GetInt(totalGemsBought, 0);
	}

	public static void setTotalGemsBought(int val)
	{
		SimpleCrypt.SetInt(totalGemsBought, val);
	}

	public static int getSuccessFBShares()
	{
		return SimpleCrypt.GetInt(successFBShares, 0);
	}

	public static void setSuccessFBShares(int val)
	{
		SimpleCrypt.SetInt(successFBShares, val);
	}

	public static int getRewardedFBShares()
	{
		return SimpleCrypt.GetInt(rewardedFBShares, 0);
	}

	public static void setRewardedFBShares(int val)
	{
		SimpleCrypt.SetInt(rewardedFBShares, val);
	}

	public static int getSuccessTwitterShares()
	{
		return SimpleCrypt.GetInt(successTwitterShares, 0);
	}

	public static void setSuccessTwitterShares(int val)
	{
		SimpleCrypt.SetInt(successTwitterShares, val);
	}

	public static int getRewardedTwitterShares()
	{
		return SimpleCrypt.GetInt(rewardedTwitterShares, 0);
	}

	public static void setRewardedTwitterShares(int val)
	{
		SimpleCrypt.SetInt(rewardedTwitterShares, val);
	}

	public static int getInapsBought()
	{
		return SimpleCrypt.GetInt(inappBoughtCount, 0);
	}

	public static void setInapsBought(int val)
	{
		SimpleCrypt.SetInt(inappBoughtCount, val);
	}

	public static int getRaterAskedLastMultiRoundsPlayed()
	{
		return SimpleCrypt.GetInt(raterAskedLastMultiRoundsPlayed, 0);
	}

	public static void setRaterAskedLastMultiRoundsPlayed(int val)
	{
		SimpleCrypt.SetInt(raterAskedLastMultiRoundsPlayed, val);
	}

	public static int getRaterAskedLastMultiRoundsWon()
	{
		return SimpleCrypt.GetInt(raterAskedLastMultiRoundsWon, 0);
	}

	public static void setRaterAskedLastMultiRoundsWon(int val)
	{
		SimpleCrypt.SetInt(raterAskedLastMultiRoundsWon, val);
	}

	public static int getRaterWasAskedAtSceneCount()
	{
		return SimpleCrypt.GetInt(raterWasAskedAtSceneCount, 0);
	}

	public static void setRaterWasAskedAtSceneCount(int val)
	{
		SimpleCrypt.SetInt(raterWasAskedAtSceneCount, val);
	}

	public static int getFirstVersion()
	{
		return SimpleCrypt.GetInt(firstVersion, 0);
	}

	public static void setFirstVersion(int val)
	{
		SimpleCrypt.SetInt(firstVersion, val);
	}

	public static int getLastVersion()
	{
		return SimpleCrypt.GetInt(lastVersion, 0);
	}

	public static void setLastVersion(int val)
	{
		SimpleCrypt.SetInt(lastVersion, val);
	}

	public static float getTotalTimePlayed()
	{
		return SimpleCrypt.GetFloat(totalTimePlayed, 0f);
	}

	public static void setTotalTimePlayed(float val)
	{
		SimpleCrypt.SetFloat(totalTimePlayed, val);
	}

	public static float getTotalTimeAppActive()
	{
		return SimpleCrypt.GetFloat(totalTimeApplicationActive, 0f);
	}

	public static void setTotalTimeAppActive(float val)
	{
		SimpleCrypt.SetFloat(totalTimeApplicationActive, val);
	}

	public static float getInapsValue()
	{
		return SimpleCrypt.GetFloat(totalInappValue, 0f);
	}

	public static void setInapsValue(float val)
	{
		SimpleCrypt.SetFloat(totalInappValue, val);
	}

	public static float getLastInappValue()
	{
		return SimpleCrypt.GetFloat(lastInappValue, 0f);
	}

	public static void setLastInappValue(float val)
	{
		SimpleCrypt.SetFloat(lastInappValue, val);
	}

	public static float getLastInappGameplayTime()
	{
		return SimpleCrypt.GetFloat(lastInappGameplayTime, 0f);
	}

	public static void setLastInappGameplayTime(float val)
	{
		SimpleCrypt.SetFloat(lastInappGameplayTime, val);
	}

	public static float getinapsVerifiedValue()
	{
		return SimpleCrypt.GetFloat(totalinappVerifiedValue, 0f);
	}

	public static void setinapsVerifiedValue(float val)
	{
		SimpleCrypt.SetFloat(totalinappVerifiedValue, val);
	}

	public static float getLastinappVerifiedValue()
	{
		return SimpleCrypt.GetFloat(lastinappVerifiedValue, 0f);
	}

	public static void setLastinappVerifiedValue(float val)
	{
		SimpleCrypt.SetFloat(lastinappVerifiedValue, val);
	}

	public static float getLastinappVerifiedGameplayTime()
	{
		return SimpleCrypt.GetFloat(lastinappVerifiedGameplayTime, 0f);
	}

	public static void setLastinappVerifiedGameplayTime(float val)
	{
		SimpleCrypt.SetFloat(lastinappVerifiedGameplayTime, val);
	}
}
