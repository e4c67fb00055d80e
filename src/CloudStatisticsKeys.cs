/// <summary>
/// Names of the player statistics kept in the cloud; each one is also the prefs key of the value.
/// </summary>
public class CloudStatisticsKeys
{
	/// <summary>
	/// These fields are static and not readonly, so assigning one anywhere changes the key used for
	/// both prefs and the cloud from then on.
	/// </summary>
	public static string launchCnt = "launchCnt";
	public static string totalTimePlayed = "totalTimePlayed";
	public static string totalTimeApplicationActive = "totalTimeApplicationActive";
	public static string totalLevelsLoaded = "totalLevelsLoaded";
	public static string totalScenesLoaded = "totalScenesLoaded";
	public static string totalApplicationActivations = "totalApplicationActivations";
	/// <summary>
	/// GameplayResources appends a ResourcesSource to these two names to key its detailed collected
	/// stats, so the plain names hold only the totals.
	/// </summary>
	public static string totalGoldCollected = "totalGoldCollected";
	public static string totalGemsCollected = "totalGemsCollected";
	/// <summary>
	/// GeneralStatsCounter appends a PurchaseCategory to these two names to key its detailed
	/// spending stats.
	/// </summary>
	public static string totalGoldSpent = "totalGoldSpent";
	public static string totalGemsSpent = "totalGemsSpent";
	public static string totalGoldBought = "totalGoldBought";
	public static string totalGemsBought = "totalGemsBought";
	public static string successFBShares = "successFBShares";
	public static string rewardedFBShares = "rewardedFBShares";
	public static string successTwitterShares = "successTwitterShares";
	public static string rewardedTwitterShares = "rewardedTwitterShares";

	/// <summary>
	/// These four count every in-app purchase and the four below only verified ones; the lowercase
	/// i in the verified names is part of the key string.
	/// </summary>
	public static string inappBoughtCount = "inappBoughtCount";
	public static string totalInappValue = "totalInappValue";
	public static string lastInappValue = "lastInappValue";
	public static string lastInappGameplayTime = "lastInappGameplayTime";

	public static string inappVerifiedBoughtCount = "inappVerifiedBoughtCount";
	public static string totalinappVerifiedValue = "totalinappVerifiedValue";
	public static string lastinappVerifiedValue = "lastinappVerifiedValue";
	public static string lastinappVerifiedGameplayTime = "lastinappVerifiedGameplayTime";

	public static string totalTimeChallengesStarted = "totalTimeChallengesStarted";
	public static string totalTimeChallengesFinished = "totalTimeChallengesFinished";
	public static string totalPointsTimeChallenge = "totalPointsTimeChallenge";
	public static string totalPointsFreePlay = "totalPointsFreePlay";
}
