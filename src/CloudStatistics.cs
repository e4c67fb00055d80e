/*
 * Keeps a player's gameplay, currency, sharing, purchase, time-challenge and multiplayer totals in
 * step between local prefs and a cloud statistics record. getIncrementValues first reads local
 * totals with loadFromCurrentPrefs. It then parses the cloud's current values through the
 * IDictionary constructor and subtracts field by field, so only the difference is sent back as
 * JSON built by toJson. saveStatsFromCloudToPrefs goes the other way, copying each parsable cloud
 * value into the matching prefs setter and the detailed counters into SimpleCrypt. The detailed
 * counters share one key set built by initEmptyDetailedStats. Cloud values that fail to parse are
 * listed in unparsedKeys and forced to 0 in the outgoing JSON.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One instance plays one of three roles, depending on how it is filled. It holds local totals
/// after loadFromCurrentPrefs, cloud totals after the IDictionary constructor, or the differences
/// between them when created inside getIncrementValues. Fields are public so these instances can
/// read each other's values directly.
/// </summary>
public class CloudStatistics
{
	/// <summary>
	/// A counter added to this class needs matching lines in the parsing constructor,
	/// getIncrementValues, saveStatsFromCloudToPrefs, loadFromCurrentPrefs and toJson. If any one
	/// is missing, the value is dropped on that leg of the sync.
	/// </summary>
	public int launchCnt;
	/// <summary>
	/// Time totals are floats and are parsed with float.TryParse; the other counters in this group
	/// are ints.
	/// </summary>
	public float totalTimePlayed;
	public float totalTimeApplicationActive;
	public int totalLevelsLoaded;
	public int totalScenesLoaded;
	public int totalApplicationActivations;
	public int totalGoldCollected;
	public int totalGemsCollected;
	public int totalGoldSpent;
	public int totalGemsSpent;
	public int totalGoldBought;
	public int totalGemsBought;
	public int successFBShares;
	public int rewardedFBShares;
	public int successTwitterShares;
	public int rewardedTwitterShares;
	
	public int inappBoughtCount;
	/// <summary>
	/// Purchase values, each subtracted like every other field in getIncrementValues. So the
	/// increment for a last-purchase field is the local last value minus the cloud last value, e.g.
	/// 4.99 - 1.99 = 3.0.
	/// </summary>
	public float totalInappValue;
	public float lastInappValue;
	public float lastInappGameplayTime;
	
	/// <summary>
	/// Same shape as the group above, kept as a separate set. Its cloud keys are spelled with a
	/// lowercase i, as in CloudStatisticsKeys.totalinappVerifiedValue, which matters when searching
	/// for them.
	/// </summary>
	public int inappVerifiedBoughtCount;
	public float totalInappVerifiedValue;
	public float lastInappVerifiedValue;
	public float lastInappVerifiedGameplayTime;
	
	public int totalTimeChallengesStarted; //Time Challenge Fields
	public int totalTimeChallengesFinished;
	public int totalPointsTimeChallenge;
	public int totalPointsFreePlay;
	
	public int multiplayerGamesStarted; //Multiplayer fields
	public int multiplayerRoundsStarted;
	public int multiplayerRoundsCompleted;
	public int multiplayerRoundsWon;
	public float multiplayerTotalTimePlayed;
	public int totalPointsMultiplayer;
	
	
	/// <summary>
	/// Per-source and per-category currency counters. Each key is a prefix plus an enum member
	/// name, e.g. "totalGoldCollected" plus Bonus gives "totalGoldCollectedBonus". The same strings
	/// serve as JSON keys and as SimpleCrypt keys. The field is null until initEmptyDetailedStats
	/// or loadFromCurrentPrefs runs.
	/// </summary>
	public Dictionary<string,int> detailedStats;
	
	/// <summary>
	/// Holds the result of the last getIncrementValues call. It is null until that call and
	/// replaced on each one.
	/// </summary>
	private CloudStatistics cloudStatsIncrementValues;
	
	// Cloud stats whose values could not be read; their increments are sent as 0.
	private List<string> unparsedKeys = new List<string>();
	
	/// <summary>
	/// Leaves every counter at 0 and detailedStats null. initEmptyDetailedStats or
	/// loadFromCurrentPrefs must run before toJson or any loop over detailedStats.
	/// </summary>
	public CloudStatistics()
	{
		cloudStatsIncrementValues = null;
	}
	
	/// <summary>
	/// Parses a cloud statistics record into this instance. A missing key leaves its field at 0. A
	/// value whose ToString text does not parse also ends as 0, because TryParse writes 0 on
	/// failure, and its key is recorded through unparsed. Example: launchCnt "7" gives 7, while
	/// launchCnt "x" gives 0 and adds the launchCnt key to unparsedKeys.
	/// </summary>
	public CloudStatistics(System.Collections.IDictionary statistics)
	{
		cloudStatsIncrementValues = null;
		
		bool isParsed = true;
		
		// The containment check comes before indexing, so an absent key is never looked up. On the
		// right of ||, unparsed runs only when TryParse returns false, since || stops at the first
		// true.
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.launchCnt))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.launchCnt].ToString(), out launchCnt) || unparsed(CloudStatisticsKeys.launchCnt);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.rewardedFBShares))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.rewardedFBShares].ToString(), out rewardedFBShares) || unparsed(CloudStatisticsKeys.rewardedFBShares);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.rewardedTwitterShares))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.rewardedTwitterShares].ToString(), out rewardedTwitterShares) || unparsed(CloudStatisticsKeys.rewardedTwitterShares);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.successFBShares))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.successFBShares].ToString(), out successFBShares) || unparsed(CloudStatisticsKeys.successFBShares);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.successTwitterShares))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.successTwitterShares].ToString(), out successTwitterShares) || unparsed(CloudStatisticsKeys.successTwitterShares);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalApplicationActivations))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalApplicationActivations].ToString(), out totalApplicationActivations) || unparsed(CloudStatisticsKeys.totalApplicationActivations);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalGemsBought))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalGemsBought].ToString(), out totalGemsBought) || unparsed(CloudStatisticsKeys.totalGemsBought);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalGemsCollected))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalGemsCollected].ToString(), out totalGemsCollected) || unparsed(CloudStatisticsKeys.totalGemsCollected);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalGemsSpent))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalGemsSpent].ToString(), out totalGemsSpent) || unparsed(CloudStatisticsKeys.totalGemsSpent);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalGoldBought))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalGoldBought].ToString(), out totalGoldBought) || unparsed(CloudStatisticsKeys.totalGoldBought);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalGoldCollected))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalGoldCollected].ToString(), out totalGoldCollected) || unparsed(CloudStatisticsKeys.totalGoldCollected);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalGoldSpent))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalGoldSpent].ToString(), out totalGoldSpent) || unparsed(CloudStatisticsKeys.totalGoldSpent);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalLevelsLoaded))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalLevelsLoaded].ToString(), out totalLevelsLoaded) || unparsed(CloudStatisticsKeys.totalLevelsLoaded);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalScenesLoaded))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalScenesLoaded].ToString(), out totalScenesLoaded) || unparsed(CloudStatisticsKeys.totalScenesLoaded);
		
		// float.TryParse follows the current culture's number format when reading the text form of
		// the value.
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalTimeApplicationActive))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.totalTimeApplicationActive].ToString(), out totalTimeApplicationActive) || unparsed(CloudStatisticsKeys.totalTimeApplicationActive);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalTimePlayed))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.totalTimePlayed].ToString(), out totalTimePlayed) || unparsed(CloudStatisticsKeys.totalTimePlayed);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.inappBoughtCount))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.inappBoughtCount].ToString(), out inappBoughtCount) || unparsed(CloudStatisticsKeys.inappBoughtCount);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalInappValue))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.totalInappValue].ToString(), out totalInappValue) || unparsed(CloudStatisticsKeys.totalInappValue);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.lastInappValue))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.lastInappValue].ToString(), out lastInappValue) || unparsed(CloudStatisticsKeys.lastInappValue);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.lastInappGameplayTime))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.lastInappGameplayTime].ToString(), out lastInappGameplayTime) || unparsed(CloudStatisticsKeys.lastInappGameplayTime);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.inappVerifiedBoughtCount))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.inappVerifiedBoughtCount].ToString(), out inappVerifiedBoughtCount) || unparsed(CloudStatisticsKeys.inappVerifiedBoughtCount);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalinappVerifiedValue))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.totalinappVerifiedValue].ToString(), out totalInappVerifiedValue) || unparsed(CloudStatisticsKeys.totalinappVerifiedValue);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.lastinappVerifiedValue))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.lastinappVerifiedValue].ToString(), out lastInappVerifiedValue) || unparsed(CloudStatisticsKeys.lastinappVerifiedValue);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.lastinappVerifiedGameplayTime))
			isParsed = float.TryParse(statistics[CloudStatisticsKeys.lastinappVerifiedGameplayTime].ToString(), out lastInappVerifiedGameplayTime) || unparsed(CloudStatisticsKeys.lastinappVerifiedGameplayTime);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalTimeChallengesStarted))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalTimeChallengesStarted].ToString(), out totalTimeChallengesStarted) || unparsed(CloudStatisticsKeys.totalTimeChallengesStarted);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalTimeChallengesFinished))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalTimeChallengesFinished].ToString(), out totalTimeChallengesFinished) || unparsed(CloudStatisticsKeys.totalTimeChallengesFinished);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalPointsTimeChallenge))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalPointsTimeChallenge].ToString(), out totalPointsTimeChallenge) || unparsed(CloudStatisticsKeys.totalPointsTimeChallenge);
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, CloudStatisticsKeys.totalPointsFreePlay))
			isParsed = int.TryParse(statistics[CloudStatisticsKeys.totalPointsFreePlay].ToString(), out totalPointsFreePlay) || unparsed(CloudStatisticsKeys.totalPointsFreePlay);
		
		// The multiplayer group uses literal key strings rather than CloudStatisticsKeys. toJson
		// and saveStatsFromCloudToPrefs repeat the same literals, so renaming one means changing
		// all three places.
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, "multiplayerGamesStarted"))
			isParsed = int.TryParse(statistics["multiplayerGamesStarted"].ToString(), out multiplayerGamesStarted ) || unparsed("multiplayerGamesStarted");
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, "multiplayerRoundsCompleted"))
			isParsed = int.TryParse(statistics["multiplayerRoundsCompleted"].ToString(), out multiplayerRoundsCompleted ) || unparsed("multiplayerRoundsCompleted");
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, "multiplayerRoundsStarted"))
			isParsed = int.TryParse(statistics["multiplayerRoundsStarted"].ToString(), out multiplayerRoundsStarted ) || unparsed("multiplayerRoundsStarted");
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, "multiplayerRoundsWon"))
			isParsed = int.TryParse(statistics["multiplayerRoundsWon"].ToString(), out multiplayerRoundsWon ) || unparsed("multiplayerRoundsWon");
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, "multiplayerTotalTimePlayed"))
			isParsed = float.TryParse(statistics["multiplayerTotalTimePlayed"].ToString(), out multiplayerTotalTimePlayed ) || unparsed("multiplayerTotalTimePlayed");
		
		if (BrainCloudJsonHelper.tDictionaryContainsKey(statistics, "totalPointsMultiplayer"))
			isParsed = int.TryParse(statistics["totalPointsMultiplayer"].ToString(), out totalPointsMultiplayer ) || unparsed("totalPointsMultiplayer");
		
		
		// Detailed stats are read by first building the full key set with zeros, then looking each
		// key up in the record. Keys present in the record but outside that set are ignored.
		initEmptyDetailedStats();
		
		// Writing into a separate dictionary and swapping it in afterwards keeps detailedStats
		// unchanged while its entries are being enumerated.
		Dictionary<string,int> tempDict = new Dictionary<string, int>();
		
		foreach( KeyValuePair<string, int> entry in detailedStats ){
			readDetailedStats(statistics, entry.Key, tempDict);
		}
		detailedStats = tempDict;
		
	}
	
	/// <summary>
	/// Records a key whose value failed to parse and returns false, so it can sit on the right of
	/// || without changing the result. A key that fails twice is listed twice; toJson then writes 0
	/// for it twice, with the same outcome.
	/// </summary>
	private bool unparsed(string key)
	{
		unparsedKeys.Add(key);
		return false;
	}
	
	/// <summary>
	/// Builds the fixed key set for detailed stats, 26 keys, each set to 0. Gold and gems collected
	/// each get seven resource sources, and gold and gems spent each get six purchase categories.
	/// The detailed read, save, diff and serialize loops all walk this set, so a source or category
	/// added here reaches all of them.
	/// </summary>
	private void initEmptyDetailedStats()
	{
		Dictionary<string,int> tempDict = new Dictionary<string, int>();
		
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.Bonus.ToString() );
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.Collected.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.Combo.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.Interaction.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.Multiplayer.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.SocialReward.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldCollected"+PrefsKeysMain.ResourcesSource.TimeChallege.ToString());
		
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.Bonus.ToString() );
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.Collected.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.Combo.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.Interaction.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.Multiplayer.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.SocialReward.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsCollected"+PrefsKeysMain.ResourcesSource.TimeChallege.ToString());
		
		// Enum ToString gives the member name, so this key is "totalGoldSpentCharacter".
		setEmptyDetailedStat(tempDict, "totalGoldSpent"+PrefsKeysMain.PurchaseCategory.Character.ToString() );
		setEmptyDetailedStat(tempDict, "totalGoldSpent"+PrefsKeysMain.PurchaseCategory.Collar.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldSpent"+PrefsKeysMain.PurchaseCategory.Glasses.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldSpent"+PrefsKeysMain.PurchaseCategory.Hat.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldSpent"+PrefsKeysMain.PurchaseCategory.Level.ToString());
		setEmptyDetailedStat(tempDict, "totalGoldSpent"+PrefsKeysMain.PurchaseCategory.Shoes.ToString());
		
		setEmptyDetailedStat(tempDict, "totalGemsSpent"+PrefsKeysMain.PurchaseCategory.Character.ToString() );
		setEmptyDetailedStat(tempDict, "totalGemsSpent"+PrefsKeysMain.PurchaseCategory.Collar.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsSpent"+PrefsKeysMain.PurchaseCategory.Glasses.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsSpent"+PrefsKeysMain.PurchaseCategory.Hat.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsSpent"+PrefsKeysMain.PurchaseCategory.Level.ToString());
		setEmptyDetailedStat(tempDict, "totalGemsSpent"+PrefsKeysMain.PurchaseCategory.Shoes.ToString());
		
		// Replaces any earlier detailedStats, discarding values it held.
		detailedStats = tempDict;
	}
	
	/// <summary>
	/// Uses the indexer rather than Add, so a repeated key is reset to 0 instead of throwing.
	/// </summary>
	private void setEmptyDetailedStat( Dictionary<string,int> stats, string key ){
		stats[key] = 0;
	}
	
	/// <summary>
	/// Copies one detailed counter from the cloud record into tempDict. A missing key gives 0. An
	/// unparsable value also gives 0 and is recorded in unparsedKeys, so toJson sends 0 for it.
	/// </summary>
	private void readDetailedStats( System.Collections.IDictionary input, string key, Dictionary<string,int> tempDict){
		if (BrainCloudJsonHelper.tDictionaryContainsKey(input, key))
		{
			int readint = 0;
			bool isParsed = int.TryParse(input[key].ToString(), out readint ) || unparsed(key);
			tempDict[key] = readint;
		}
		else
			tempDict[key] = 0;
	}
	
	
	/// <summary>
	/// Fills cloudIncrementValues.detailedStats with this instance's detailed values minus the
	/// cloud's, key by key. Example: a local totalGemsSpentHat of 15 and a cloud value of 10 give
	/// 5; a local 3 against a cloud 10 gives -7. When called from getIncrementValues, both sides
	/// hold the initEmptyDetailedStats key set, so the lookup on currentCloudStats finds every key.
	/// </summary>
	private void setIncrementValuesForDetailedStats(CloudStatistics currentCloudStats, CloudStatistics cloudIncrementValues ){
		Dictionary<string,int> tempDict = new Dictionary<string, int>();
		foreach( KeyValuePair<string, int> entry in detailedStats ){
			// Logs each detailed key on every call, 26 lines per sync.
			Debug.Log ("key "+entry.Key);
			tempDict[entry.Key] = entry.Value - currentCloudStats.detailedStats[entry.Key];
		}
		cloudIncrementValues.detailedStats = tempDict;
	}
	
	/// <summary>
	/// Computes what to add to the cloud so it matches local totals. The order matters:
	/// loadFromCurrentPrefs first overwrites this instance with local values, then cloudStats is
	/// parsed, then each increment is local minus cloud. Example: a local launchCnt of 12 and a
	/// cloud launchCnt of 9 give 3. The JSON of the increments instance is returned, and that
	/// instance is also kept in cloudStatsIncrementValues.
	/// </summary>
	public LitJson.JsonData getIncrementValues(System.Collections.IDictionary cloudStats)
	{
		loadFromCurrentPrefs();
		
		CloudStatistics currentCloudStats = new CloudStatistics(cloudStats);

		// A fresh instance starts with an empty unparsedKeys list, which is replaced below.
		// initEmptyDetailedStats gives it a detailed key set before
		// setIncrementValuesForDetailedStats assigns the computed one.
		cloudStatsIncrementValues = new CloudStatistics();
		cloudStatsIncrementValues.initEmptyDetailedStats();
		
		// A cloud value that failed to parse reads as 0 here, so the difference equals the whole
		// local value, e.g. 12 - 0 = 12. The unparsedKeys hand-off below makes toJson send 0 for
		// that key instead. A local total below the cloud's gives a negative increment.
		cloudStatsIncrementValues.launchCnt = launchCnt - currentCloudStats.launchCnt;
		cloudStatsIncrementValues.rewardedFBShares = rewardedFBShares - currentCloudStats.rewardedFBShares;
		cloudStatsIncrementValues.rewardedTwitterShares = rewardedTwitterShares -currentCloudStats.rewardedTwitterShares;
		cloudStatsIncrementValues.successFBShares = successFBShares - currentCloudStats.successFBShares;
		cloudStatsIncrementValues.successTwitterShares = successTwitterShares - currentCloudStats.successTwitterShares;
		cloudStatsIncrementValues.totalApplicationActivations = totalApplicationActivations - currentCloudStats.totalApplicationActivations;
		cloudStatsIncrementValues.totalGemsBought = totalGemsBought - currentCloudStats.totalGemsBought;
		cloudStatsIncrementValues.totalGemsCollected = totalGemsCollected - currentCloudStats.totalGemsCollected;
		cloudStatsIncrementValues.totalGemsSpent = totalGemsSpent - currentCloudStats.totalGemsSpent;
		cloudStatsIncrementValues.totalGoldBought = totalGoldBought - currentCloudStats.totalGoldBought;
		cloudStatsIncrementValues.totalGoldCollected = totalGoldCollected - currentCloudStats.totalGoldCollected;
		cloudStatsIncrementValues.totalGoldSpent = totalGoldSpent - currentCloudStats.totalGoldSpent;
		cloudStatsIncrementValues.totalLevelsLoaded = totalLevelsLoaded - currentCloudStats.totalLevelsLoaded;
		cloudStatsIncrementValues.totalScenesLoaded = totalScenesLoaded - currentCloudStats.totalScenesLoaded;
		cloudStatsIncrementValues.totalTimeApplicationActive = totalTimeApplicationActive - currentCloudStats.totalTimeApplicationActive;
		cloudStatsIncrementValues.totalTimePlayed = totalTimePlayed - currentCloudStats.totalTimePlayed;
		
		cloudStatsIncrementValues.inappBoughtCount = inappBoughtCount - currentCloudStats.inappBoughtCount;
		cloudStatsIncrementValues.totalInappValue = totalInappValue - currentCloudStats.totalInappValue;
		cloudStatsIncrementValues.lastInappValue = lastInappValue - currentCloudStats.lastInappValue;
		cloudStatsIncrementValues.lastInappGameplayTime = lastInappGameplayTime - currentCloudStats.lastInappGameplayTime;
		cloudStatsIncrementValues.inappVerifiedBoughtCount = inappVerifiedBoughtCount - currentCloudStats.inappVerifiedBoughtCount;
		cloudStatsIncrementValues.totalInappVerifiedValue = totalInappVerifiedValue - currentCloudStats.totalInappVerifiedValue;
		cloudStatsIncrementValues.lastInappVerifiedValue = lastInappVerifiedValue - currentCloudStats.lastInappVerifiedValue;
		cloudStatsIncrementValues.lastInappVerifiedGameplayTime = lastInappVerifiedGameplayTime - currentCloudStats.lastInappVerifiedGameplayTime;
		
		cloudStatsIncrementValues.totalTimeChallengesStarted = totalTimeChallengesStarted - currentCloudStats.totalTimeChallengesStarted;
		cloudStatsIncrementValues.totalTimeChallengesFinished = totalTimeChallengesFinished - currentCloudStats.totalTimeChallengesFinished;
		cloudStatsIncrementValues.totalPointsTimeChallenge = totalPointsTimeChallenge - currentCloudStats.totalPointsTimeChallenge;
		cloudStatsIncrementValues.totalPointsFreePlay = totalPointsFreePlay - currentCloudStats.totalPointsFreePlay;
		
		cloudStatsIncrementValues.multiplayerGamesStarted = multiplayerGamesStarted - currentCloudStats.multiplayerGamesStarted;
		cloudStatsIncrementValues.multiplayerRoundsCompleted = multiplayerRoundsCompleted - currentCloudStats.multiplayerRoundsCompleted;
		cloudStatsIncrementValues.multiplayerRoundsStarted = multiplayerRoundsStarted - currentCloudStats.multiplayerRoundsStarted;
		cloudStatsIncrementValues.multiplayerRoundsWon = multiplayerRoundsWon - currentCloudStats.multiplayerRoundsWon;
		cloudStatsIncrementValues.multiplayerTotalTimePlayed = multiplayerTotalTimePlayed - currentCloudStats.multiplayerTotalTimePlayed;
		cloudStatsIncrementValues.totalPointsMultiplayer = totalPointsMultiplayer - currentCloudStats.totalPointsMultiplayer;
		
		setIncrementValuesForDetailedStats(currentCloudStats, cloudStatsIncrementValues);
		// Assigns the same list rather than a copy. toJson on the increments then zeroes each key
		// that failed to parse in cloudStats, including detailed keys.
		cloudStatsIncrementValues.unparsedKeys = currentCloudStats.unparsedKeys;
		
		return cloudStatsIncrementValues.toJson();
	}
	
	/// <summary>
	/// Writes cloud totals into local prefs. A key is written only when it is present and its value
	/// parses; otherwise the local value stays as it was. cloudStats only holds the parsed out
	/// values before they are passed to the setters. Detailed counters follow through
	/// saveDetailedStatsToPrefs.
	/// </summary>
	public static void saveStatsFromCloudToPrefs(LitJson.JsonData stats)
	{
		CloudStatistics cloudStats = new CloudStatistics();
		
		bool isParsed = true;
		
		// Each lookup is guarded, so a record without this key leaves the matching prefs value
		// untouched.
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.inappBoughtCount))
		{
			isParsed = int.TryParse(stats[CloudStatisticsKeys.inappBoughtCount].ToString(), out cloudStats.inappBoughtCount);
			if ( isParsed )	PrefsKeysMain.setInapsBought( cloudStats.inappBoughtCount );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalInappValue))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.totalInappValue].ToString(), out cloudStats.totalInappValue);
			if ( isParsed ) PrefsKeysMain.setInapsValue( cloudStats.totalInappValue );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.lastInappValue))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.lastInappValue].ToString(), out cloudStats.lastInappValue);
			if ( isParsed )	PrefsKeysMain.setLastInappValue( cloudStats.lastInappValue );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.lastInappGameplayTime))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.lastInappGameplayTime].ToString(), out cloudStats.lastInappGameplayTime);
			if ( isParsed )	PrefsKeysMain.setLastInappGameplayTime( cloudStats.lastInappGameplayTime );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.inappVerifiedBoughtCount))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.inappVerifiedBoughtCount].ToString(), out cloudStats.inappVerifiedBoughtCount);
			if ( isParsed )	PrefsKeysMain.setinapsVerifiedBought( cloudStats.inappVerifiedBoughtCount );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalinappVerifiedValue))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.totalinappVerifiedValue].ToString(), out cloudStats.totalInappVerifiedValue);
			if ( isParsed )	PrefsKeysMain.setinapsVerifiedValue( cloudStats.totalInappVerifiedValue );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.lastinappVerifiedValue))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.lastinappVerifiedValue].ToString(), out cloudStats.lastInappVerifiedValue);
			if ( isParsed )	PrefsKeysMain.setLastinappVerifiedValue( cloudStats.lastInappVerifiedValue );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.lastinappVerifiedGameplayTime))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.lastinappVerifiedGameplayTime].ToString(), out cloudStats.lastInappVerifiedGameplayTime);
			if ( isParsed )	PrefsKeysMain.setLastinappVerifiedGameplayTime( cloudStats.lastInappVerifiedGameplayTime );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.launchCnt))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.launchCnt].ToString(), out cloudStats.launchCnt);
			if ( isParsed )	PrefsKeysMain.setLaunchCnt( cloudStats.launchCnt );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.rewardedFBShares))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.rewardedFBShares].ToString(), out cloudStats.rewardedFBShares);
			if ( isParsed )	PrefsKeysMain.setRewardedFBShares( cloudStats.rewardedFBShares );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.rewardedTwitterShares))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.rewardedTwitterShares].ToString(), out cloudStats.rewardedTwitterShares);
			if ( isParsed )	PrefsKeysMain.setRewardedTwitterShares( cloudStats.rewardedTwitterShares );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.successFBShares))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.successFBShares].ToString(), out cloudStats.successFBShares);
			if ( isParsed )	PrefsKeysMain.setSuccessFBShares( cloudStats.successFBShares );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.successTwitterShares))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.successTwitterShares].ToString(), out cloudStats.successTwitterShares);
			if ( isParsed )	PrefsKeysMain.setSuccessTwitterShares( cloudStats.successTwitterShares  );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalApplicationActivations))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalApplicationActivations].ToString(), out cloudStats.totalApplicationActivations);
			if ( isParsed )	PrefsKeysMain.setTotalAppActiveCnt( cloudStats.totalApplicationActivations );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalGemsBought))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalGemsBought].ToString(), out cloudStats.totalGemsBought);
			if ( isParsed )	PrefsKeysMain.setTotalGemsBought( cloudStats.totalGemsBought );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalGemsCollected))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalGemsCollected].ToString(), out cloudStats.totalGemsCollected);
			if ( isParsed )	PrefsKeysMain.setTotalGemsCollected( cloudStats.totalGemsCollected );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalGemsSpent))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalGemsSpent].ToString(), out cloudStats.totalGemsSpent);
			if ( isParsed )	PrefsKeysMain.setTotalGemsSpent( cloudStats.totalGemsSpent );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalGoldBought))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalGoldBought].ToString(), out cloudStats.totalGoldBought);
			if ( isParsed )	PrefsKeysMain.setTotalGoldBought( cloudStats.totalGoldBought );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalGoldCollected))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalGoldCollected].ToString(), out cloudStats.totalGoldCollected);
			if ( isParsed )	PrefsKeysMain.setTotalGoldCollected( cloudStats.totalGoldCollected );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalGoldSpent))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalGoldSpent].ToString(), out cloudStats.totalGoldSpent);
			if ( isParsed )	PrefsKeysMain.setTotalGoldSpent( cloudStats.totalGoldSpent );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalLevelsLoaded))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalLevelsLoaded].ToString(), out cloudStats.totalLevelsLoaded);
			if ( isParsed )	PrefsKeysMain.setLevelsLoaded( cloudStats.totalLevelsLoaded );
		}
		// Free-play and time-challenge values go to PrefsKeys. Main counters go to PrefsKeysMain
		// and multiplayer ones to PrefsKeysMultiplayer. loadFromCurrentPrefs reads each value back
		// from the same class it is written to here.
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalPointsFreePlay))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalPointsFreePlay].ToString(), out cloudStats.totalPointsFreePlay);
			if ( isParsed )	PrefsKeys.setTotalPointsFreePlay(cloudStats.totalPointsFreePlay );
		}
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalPointsTimeChallenge))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalPointsTimeChallenge].ToString(), out cloudStats.totalPointsTimeChallenge);
			if ( isParsed )	PrefsKeys.setTotalPointsTimeChallenge( cloudStats.totalPointsTimeChallenge );
		}
		
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalScenesLoaded))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalScenesLoaded].ToString(), out cloudStats.totalScenesLoaded);
			if ( isParsed )	PrefsKeysMain.setScenesLoaded( cloudStats.totalScenesLoaded );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalTimeApplicationActive))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.totalTimeApplicationActive].ToString(), out cloudStats.totalTimeApplicationActive);
			if ( isParsed )	PrefsKeysMain.setTotalTimeAppActive( cloudStats.totalTimeApplicationActive);
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalTimeChallengesFinished))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalTimeChallengesFinished].ToString(), out cloudStats.totalTimeChallengesFinished);
			if ( isParsed )	PrefsKeys.setTimeChallengesFinished( cloudStats.totalTimeChallengesFinished );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalTimeChallengesStarted))
		{
			isParsed = int.TryParse( stats[CloudStatisticsKeys.totalTimeChallengesStarted].ToString(), out cloudStats.totalTimeChallengesStarted);
			if ( isParsed )	PrefsKeys.setTimeChallengesStarted( cloudStats.totalTimeChallengesStarted );
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, CloudStatisticsKeys.totalTimePlayed))
		{
			isParsed = float.TryParse( stats[CloudStatisticsKeys.totalTimePlayed].ToString(), out cloudStats.totalTimePlayed);
			if ( isParsed )	PrefsKeysMain.setTotalTimePlayed( cloudStats.totalTimePlayed);
		}
		
		// Uses the same literal keys as toJson and the parsing constructor.
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, "multiplayerGamesStarted"))
		{
			isParsed = int.TryParse( stats["multiplayerGamesStarted"].ToString(), out cloudStats.multiplayerGamesStarted);
			if ( isParsed )	PrefsKeysMultiplayer.setMultiplayerGamesStarted( cloudStats.multiplayerGamesStarted);
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, "multiplayerRoundsCompleted"))
		{
			isParsed = int.TryParse( stats["multiplayerRoundsCompleted"].ToString(), out cloudStats.multiplayerRoundsCompleted);
			if ( isParsed )	PrefsKeysMultiplayer.setMultiplayerRoundsCompleted( cloudStats.multiplayerRoundsCompleted);
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, "multiplayerRoundsStarted"))
		{
			isParsed = int.TryParse( stats["multiplayerRoundsStarted"].ToString(), out cloudStats.multiplayerRoundsStarted);
			if ( isParsed )	PrefsKeysMultiplayer.setMultiplayerRoundsStarted( cloudStats.multiplayerRoundsStarted);
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, "multiplayerRoundsWon"))
		{
			isParsed = int.TryParse( stats["multiplayerRoundsWon"].ToString(), out cloudStats.multiplayerRoundsWon);
			if ( isParsed )	PrefsKeysMultiplayer.setMultiplayerRoundsWon( cloudStats.multiplayerRoundsWon);
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, "multiplayerTotalTimePlayed"))
		{
			isParsed = float.TryParse( stats["multiplayerTotalTimePlayed"].ToString(), out cloudStats.multiplayerTotalTimePlayed);
			if ( isParsed )	PrefsKeysMultiplayer.setMultiplayerTotalTimePlayed( cloudStats.multiplayerTotalTimePlayed);
		}
		
		if (BrainCloudJsonHelper.JsonDataContainsKey(stats, "totalPointsMultiplayer"))
		{
			isParsed = int.TryParse( stats["totalPointsMultiplayer"].ToString(), out cloudStats.totalPointsMultiplayer);
			if ( isParsed )	PrefsKeysMultiplayer.setTotalPointsMultiplayer( cloudStats.totalPointsMultiplayer);
		}
		
		// Runs after the main counters, and writes nothing for detailed keys that are absent from
		// stats or fail to parse.
		saveDetailedStatsToPrefs(stats);
	}
	
	/// <summary>
	/// Builds a new instance only to get the detailed key set. It then writes each present and
	/// parsable cloud value to SimpleCrypt under that same key. loadFromCurrentPrefs reads these
	/// back with SimpleCrypt.GetInt, so the two ends are tied together only by the key strings.
	/// </summary>
	private static void saveDetailedStatsToPrefs(LitJson.JsonData stats){
		CloudStatistics cloudStats = new CloudStatistics();
		cloudStats.initEmptyDetailedStats();
		
		
		foreach( KeyValuePair<string, int> entry in cloudStats.detailedStats ){
			if (BrainCloudJsonHelper.JsonDataContainsKey(stats, entry.Key) )
			{
				
				int intFromCloud = 0;
				bool isParsed = int.TryParse( stats[entry.Key].ToString(), out intFromCloud);
				if ( isParsed )	SimpleCrypt.SetInt( entry.Key , intFromCloud );
			}
		}
	}
	
	/// <summary>
	/// Overwrites every counter on this instance with local values. Main counters come from three
	/// prefs classes. Detailed counters come from SimpleCrypt, passing 0 as the second argument,
	/// under the keys set by initEmptyDetailedStats. getIncrementValues calls this first, so
	/// counters set on the instance beforehand are lost.
	/// </summary>
	public void loadFromCurrentPrefs()
	{
		// Must come first, because the loop below takes its keys from detailedStats.
		initEmptyDetailedStats();
		
		launchCnt = PrefsKeysMain.getLaunchCnt();
		totalTimePlayed = PrefsKeysMain.getTotalTimePlayed();
		totalTimeApplicationActive = PrefsKeysMain.getTotalTimeAppActive();
		totalLevelsLoaded = PrefsKeysMain.getLevelsLoaded();
		totalScenesLoaded = PrefsKeysMain.getScenesLoaded();
		totalApplicationActivations = PrefsKeysMain.getTotalAppActiveCnt();
		totalGoldCollected = PrefsKeysMain.getTotalGoldCollected();
		totalGemsCollected = PrefsKeysMain.getTotalGemsCollected();
		totalGoldBought = PrefsKeysMain.getTotalGoldBought();
		totalGemsBought = PrefsKeysMain.getTotalGemsBought();
		totalGemsSpent = PrefsKeysMain.getTotalGemsSpent();
		totalGoldSpent = PrefsKeysMain.getTotalGoldSpent();
		successFBShares = PrefsKeysMain.getSuccessFBShares();
		rewardedFBShares = PrefsKeysMain.getRewardedFBShares();
		successTwitterShares = PrefsKeysMain.getSuccessTwitterShares();
		rewardedTwitterShares = PrefsKeysMain.getRewardedTwitterShares();
		
		inappBoughtCount = PrefsKeysMain.getInapsBought();
		totalInappValue = PrefsKeysMain.getInapsValue();
		lastInappValue = PrefsKeysMain.getLastInappValue();
		lastInappGameplayTime = PrefsKeysMain.getLastInappGameplayTime();
		
		inappVerifiedBoughtCount = PrefsKeysMain.getinapsVerifiedBought();
		totalInappVerifiedValue =PrefsKeysMain.getinapsVerifiedValue();
		lastInappVerifiedValue = PrefsKeysMain.getLastinappVerifiedValue();
		lastInappVerifiedGameplayTime = PrefsKeysMain.getLastinappVerifiedGameplayTime();
		
		totalTimeChallengesStarted = PrefsKeys.getTimeChallengesStarted();
		totalTimeChallengesFinished = PrefsKeys.getTimeChallengesFinished();
		totalPointsTimeChallenge = PrefsKeys.getTotalPointsTimeChallenge();
		totalPointsFreePlay = PrefsKeys.getTotalPointsFreePlay();
		
		multiplayerGamesStarted = PrefsKeysMultiplayer.getMultiplayerGamesStarted();
		multiplayerRoundsCompleted = PrefsKeysMultiplayer.getMultiplayerRoundsCompleted();
		multiplayerRoundsStarted = PrefsKeysMultiplayer.getMultiplayerRoundsStarted();
		multiplayerRoundsWon = PrefsKeysMultiplayer.getMultiplayerRoundsWon();
		multiplayerTotalTimePlayed = PrefsKeysMultiplayer.getMultiplayerTotalTimePlayed();
		totalPointsMultiplayer = PrefsKeysMultiplayer.getTotalPointsMultiplayer();
		
		Dictionary<string,int> tempDict = new Dictionary<string, int>();
		// Writes into tempDict and swaps it in afterwards, so detailedStats is not modified while
		// the loop enumerates it.
		foreach( KeyValuePair<string, int> entry in detailedStats ){
			
			tempDict[entry.Key] = SimpleCrypt.GetInt( entry.Key , 0);
		}
		detailedStats = tempDict;
		
	}
	
	/// <summary>
	/// Serializes this instance, writing fixed counters first, then detailed counters, then each
	/// unparsed key as 0. Later writes override earlier ones for the same key, which is how an
	/// unparsed cloud value ends up as 0 in the increment JSON. Example: a launchCnt increment of
	/// 12 with launchCnt in unparsedKeys is sent as 0. Setting values by string key makes the
	/// JsonData a JSON object.
	/// </summary>
	public LitJson.JsonData toJson()
	{
		LitJson.JsonData json = new LitJson.JsonData();
		
		json[CloudStatisticsKeys.launchCnt] = launchCnt;
		json[CloudStatisticsKeys.rewardedFBShares] = rewardedFBShares;
		json[CloudStatisticsKeys.rewardedTwitterShares] = rewardedTwitterShares;
		json[CloudStatisticsKeys.successFBShares] = successFBShares;
		json[CloudStatisticsKeys.successTwitterShares] = successTwitterShares;
		json[CloudStatisticsKeys.totalApplicationActivations] = totalApplicationActivations;
		json[CloudStatisticsKeys.totalGemsBought] = totalGemsBought;
		json[CloudStatisticsKeys.totalGemsCollected] = totalGemsCollected;
		json[CloudStatisticsKeys.totalGemsSpent] = totalGemsSpent;
		json[CloudStatisticsKeys.totalGoldBought] = totalGoldBought;
		json[CloudStatisticsKeys.totalGoldCollected] = totalGoldCollected;
		json[CloudStatisticsKeys.totalGoldSpent] = totalGoldSpent;
		json[CloudStatisticsKeys.totalLevelsLoaded] = totalLevelsLoaded;
		json[CloudStatisticsKeys.totalScenesLoaded] = totalScenesLoaded;
		json[CloudStatisticsKeys.totalTimeApplicationActive] = totalTimeApplicationActive;
		json[CloudStatisticsKeys.totalTimePlayed] = totalTimePlayed;
		
		json[CloudStatisticsKeys.inappBoughtCount] = inappBoughtCount;
		json[CloudStatisticsKeys.totalInappValue] = totalInappValue;
		json[CloudStatisticsKeys.lastInappValue] = lastInappValue;
		json[CloudStatisticsKeys.lastInappGameplayTime] = lastInappGameplayTime;
		json[CloudStatisticsKeys.inappVerifiedBoughtCount] = inappVerifiedBoughtCount;
		json[CloudStatisticsKeys.totalinappVerifiedValue] = totalInappVerifiedValue;
		json[CloudStatisticsKeys.lastinappVerifiedValue] = lastInappVerifiedValue;
		json[CloudStatisticsKeys.lastinappVerifiedGameplayTime] = lastInappVerifiedGameplayTime;
		
		json[CloudStatisticsKeys.totalTimeChallengesStarted] = totalTimeChallengesStarted;
		json[CloudStatisticsKeys.totalTimeChallengesFinished] = totalTimeChallengesFinished;
		json[CloudStatisticsKeys.totalPointsTimeChallenge] = totalPointsTimeChallenge;
		json[CloudStatisticsKeys.totalPointsFreePlay] = totalPointsFreePlay;
		
		json["multiplayerGamesStarted"] = multiplayerGamesStarted;
		json["multiplayerRoundsCompleted"] = multiplayerRoundsCompleted;
		json["multiplayerRoundsStarted"] = multiplayerRoundsStarted;
		json["multiplayerRoundsWon"] = multiplayerRoundsWon;
		json["multiplayerTotalTimePlayed"] = multiplayerTotalTimePlayed;
		json["totalPointsMultiplayer"] = totalPointsMultiplayer;
		
		// detailedStats must not be null here. It is filled when the instance comes from
		// getIncrementValues, loadFromCurrentPrefs or the parsing constructor.
		foreach( KeyValuePair<string, int> entry in detailedStats ){
			json[entry.Key] = entry.Value;
			
		}
		foreach( string key in unparsedKeys ){
			json[key] = 0;
		}

		// JsonData.ToJson returns the serialized text as a string, and LitJson's implicit
		// conversion wraps that string in a JsonData. Callers therefore receive a string-valued
		// JsonData holding the JSON text, not the object built above.
		return json.ToJson();
	}
	
}
