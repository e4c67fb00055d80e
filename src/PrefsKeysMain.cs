/*
 * Reads and writes the player's persistent values through SimpleCrypt, with one get/set pair per
 * key, and each getter returns a fixed default when its key was never written. Gold and gems are
 * clamped to the CharacterClampedData range on every write, and addGoldPositive and
 * addDetailedStat drop zero and negative amounts. The other setters store what they are given, so
 * counting up is the caller's read, add and write. Most counters use CloudStatisticsKeys names,
 * and the version number is a static field that the host sets rather than a stored value.
 */
using UnityEngine;

/// <summary>
/// The player's main prefs: resources, first launch and versions, settings, counters of play, purchases,
/// shares and the rater, each under its own key (the statistics under their CloudStatisticsKeys names), over SimpleCrypt.
/// </summary>
public static class PrefsKeysMain
{
	public enum ResourcesSource {None, Bonus, Collected, Combo, Interaction, Multiplayer, SocialReward, TimeChallege};
	public enum PurchaseCategory {Character, Hat, Collar, Glasses, Shoes, Level};

	// the build's version code, as the player settings give it; the host sets it
	public static int CURRENT_VERSION = 0;

	/// <summary>
	/// Each string is a stored key. Renaming one leaves existing players' values under the old key,
	/// so the getter falls back to its default; for firstLaunch, a returning player would then read
	/// as a first launch.
	/// </summary>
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
	public static string raterAskedLastMultiRoundsPlayed = "raterAskedLastMultiRoundsPlayed";
	public static string raterAskedLastMultiRoundsWon = "raterAskedLastMultiRoundsWon";
	public static string raterWasAskedAtSceneCount = "raterWasAskedAtSceneCount";
	public static string firstVersion = "firstVersion";
	public static string lastVersion = "lastVersion";

	//----------------------------------------
	// resources
	//----------------------------------------
	public static int getGold()
	{
		return SimpleCrypt.GetInt(gold, 0);
	}

	public static void setGold(int val)
	{
		// A value below minGold is stored as minGold and one above maxGold as maxGold, so a value
		// written here stays in that range.
		SimpleCrypt.SetInt(gold, Mathf.Clamp(val, CharacterClampedData.minGold, CharacterClampedData.maxGold));
	}

	// only a gain is added
	public static void addGoldPositive(int val)
	{
		// Zero and negative amounts are dropped, so this can't lower gold. A gain still passes
		// through setGold's clamp, so at maxGold adding 50 changes nothing.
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
		// Same clamp as gold, with the gems bounds.
		SimpleCrypt.SetInt(gems, Mathf.Clamp(val, CharacterClampedData.minGems, CharacterClampedData.maxGems));
	}

	// a total by source or category, as CloudStatistics reads it: "totalGoldSpent" + "Hat"
	public static void addDetailedStat(string key, int val)
	{
		// Adds only positive amounts to the running total under key, starting from 0 for a new
		// key. With 30 stored, adding 20 stores 50 and adding -5 stores nothing.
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
		// An unset key defaults to 1, so a fresh install reads true until setFirstLaunch(false) is
		// called.
		return SimpleCrypt.GetInt(firstLaunch, 1) == 1;
	}

	public static void setFirstLaunch(bool val)
	{
		SimpleCrypt.SetInt(firstLaunch, val ? 1 : 0);
	}

	public static int getCurrentVersion()
	{
		// Not a stored pref: this returns the static field, which is 0 until the host sets
		// CURRENT_VERSION. PrefsKeysBackend also uses it to build its per-version key.
		return CURRENT_VERSION;
	}

	public static bool getAdsEnabled()
	{
		// Ads read as enabled when the key was never written.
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
		// Falls back twice: an unset quality takes the stored defaultQuality, and an unset
		// defaultQuality takes 0. With defaultQuality 2 stored and quality unset, this returns 2.
		return SimpleCrypt.GetInt(quality, getDefaultQuality());
	}

	public static float getMusicVolume()
	{
		// An unset volume reads 1f, and MusicPlayer puts this value straight onto its AudioSource.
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
		// Adds val without checks, so a negative val lowers the count.
		SimpleCrypt.SetInt(raterAskedCount, getRaterAskedCount() + val);
	}

	public static bool getRaterYesWasClicked()
	{
		// Only a stored 1 reads as true.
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

	/// <summary>
	/// defaultVal is returned only when the verified-count key was never written.
	/// </summary>
	public static int getinapsVerifiedBought(int defaultVal)
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.inappVerifiedBoughtCount, defaultVal);
	}

	public static void setinapsVerifiedBought(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.inappVerifiedBoughtCount, val);
	}

	public static void addinapsVerifiedBought(int val)
	{
		// Reads with default 0 and writes the sum. Unlike addGoldPositive, a negative val is added
		// too and lowers the count.
		setinapsVerifiedBought(getinapsVerifiedBought(0) + val);
	}

	public static void addinapsVerifiedValue(float val)
	{
		// Reads, adds and writes the float total under totalinappVerifiedValue, through the getter
		// and setter in the counters section below.
		setinapsVerifiedValue(getinapsVerifiedValue() + val);
	}

	//----------------------------------------
	// counters
	//----------------------------------------
	public static int getLaunchCnt()
	{
		// Each counter below reads 0 when unset, and its setter overwrites with no clamp, so
		// callers count up with get, add and set. For example, setLaunchCnt(getLaunchCnt() + 1)
		// turns 3 into 4.
		return SimpleCrypt.GetInt(CloudStatisticsKeys.launchCnt, 0);
	}

	public static void setLaunchCnt(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.launchCnt, val);
	}

	public static int getLevelsLoaded()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalLevelsLoaded, 0);
	}

	public static void setLevelsLoaded(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalLevelsLoaded, val);
	}

	public static int getScenesLoaded()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalScenesLoaded, 0);
	}

	public static void setScenesLoaded(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalScenesLoaded, val);
	}

	public static int getTotalAppActiveCnt()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalApplicationActivations, 0);
	}

	public static void setTotalAppActiveCnt(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalApplicationActivations, val);
	}

	public static int getTotalGoldCollected()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalGoldCollected, 0);
	}

	public static void setTotalGoldCollected(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalGoldCollected, val);
	}

	public static int getTotalGemsCollected()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalGemsCollected, 0);
	}

	public static void setTotalGemsCollected(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalGemsCollected, val);
	}

	public static int getTotalGoldSpent()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalGoldSpent, 0);
	}

	public static void setTotalGoldSpent(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalGoldSpent, val);
	}

	public static int getTotalGemsSpent()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalGemsSpent, 0);
	}

	public static void setTotalGemsSpent(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalGemsSpent, val);
	}

	public static int getTotalGoldBought()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalGoldBought, 0);
	}

	public static void setTotalGoldBought(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalGoldBought, val);
	}

	public static int getTotalGemsBought()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.totalGemsBought, 0);
	}

	public static void setTotalGemsBought(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.totalGemsBought, val);
	}

	public static int getSuccessFBShares()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.successFBShares, 0);
	}

	public static void setSuccessFBShares(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.successFBShares, val);
	}

	public static int getRewardedFBShares()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.rewardedFBShares, 0);
	}

	public static void setRewardedFBShares(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.rewardedFBShares, val);
	}

	public static int getSuccessTwitterShares()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.successTwitterShares, 0);
	}

	public static void setSuccessTwitterShares(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.successTwitterShares, val);
	}

	public static int getRewardedTwitterShares()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.rewardedTwitterShares, 0);
	}

	public static void setRewardedTwitterShares(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.rewardedTwitterShares, val);
	}

	public static int getInapsBought()
	{
		return SimpleCrypt.GetInt(CloudStatisticsKeys.inappBoughtCount, 0);
	}

	public static void setInapsBought(int val)
	{
		SimpleCrypt.SetInt(CloudStatisticsKeys.inappBoughtCount, val);
	}

	/// <summary>
	/// The rater snapshot keys use the local key strings above, not CloudStatisticsKeys names.
	/// </summary>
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
		// An unset first version reads 0, the same value CURRENT_VERSION has before the host sets
		// it.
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
		// The time and money totals are floats, stored with SetFloat and read as 0f when unset.
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.totalTimePlayed, 0f);
	}

	public static void setTotalTimePlayed(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.totalTimePlayed, val);
	}

	public static float getTotalTimeAppActive()
	{
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.totalTimeApplicationActive, 0f);
	}

	public static void setTotalTimeAppActive(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.totalTimeApplicationActive, val);
	}

	public static float getInapsValue()
	{
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.totalInappValue, 0f);
	}

	public static void setInapsValue(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.totalInappValue, val);
	}

	public static float getLastInappValue()
	{
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.lastInappValue, 0f);
	}

	public static void setLastInappValue(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.lastInappValue, val);
	}

	public static float getLastInappGameplayTime()
	{
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.lastInappGameplayTime, 0f);
	}

	public static void setLastInappGameplayTime(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.lastInappGameplayTime, val);
	}

	public static float getinapsVerifiedValue()
	{
		// This is the total that addinapsVerifiedValue adds to; the separate getInapsValue total
		// has its own key and is not touched by it.
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.totalinappVerifiedValue, 0f);
	}

	public static void setinapsVerifiedValue(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.totalinappVerifiedValue, val);
	}

	public static float getLastinappVerifiedValue()
	{
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.lastinappVerifiedValue, 0f);
	}

	public static void setLastinappVerifiedValue(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.lastinappVerifiedValue, val);
	}

	public static float getLastinappVerifiedGameplayTime()
	{
		// The last-verified values are kept apart from the last-inapp ones, each under its own
		// CloudStatisticsKeys name.
		return SimpleCrypt.GetFloat(CloudStatisticsKeys.lastinappVerifiedGameplayTime, 0f);
	}

	public static void setLastinappVerifiedGameplayTime(float val)
	{
		SimpleCrypt.SetFloat(CloudStatisticsKeys.lastinappVerifiedGameplayTime, val);
	}
}
