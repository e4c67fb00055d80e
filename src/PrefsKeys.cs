/*
 * Maps game progress onto named entries in the SimpleCrypt key–value store: level records, the
 * selected and previous level, door points, cosmetic items, spawn counters and a set of global
 * flags and totals. Keys are built by joining strings: a level's main key comes from its type,
 * number and part number, and a per-field suffix from the private string fields is added to it;
 * items use the type name and number in the same way. Booleans are stored as the ints 1 and 0, and
 * a read counts as true only when the value is exactly 1. The initialize methods write level and
 * item records once and skip any record whose initialized entry already exists, and loadLevelData
 * returns a fresh LevelPrefs until that entry is present. Every key string is part of the saved
 * data, so changing a field's value leaves what was stored under the old string unreachable.
 */
using UnityEngine;
using System;

public static class PrefsKeys {
	
	/// <summary>
	/// Member names enter keys through ToString and are parsed back in getLevelFromBaseKey, so
	/// renaming a member changes every key built from it and makes stored names fail to parse.
	/// </summary>
	public enum LevelType {None, House, Garden, Map};
	/// <summary>
	/// The key builders replace Character with Cat, so both types read and write the same entries.
	/// </summary>
	public enum StuffType {Cat, Glasses, Shoes, Hat, Collar, Character};
	/// <summary>
	/// Each member has a case in getLevelKey; a new member needs a case there too, or its key falls
	/// back to the bare level main key.
	/// </summary>
	public enum LevelKey {Unlocked, Played, LastPlayedTime, Stars, Record, TotalPlayedCnt, TotalTimePlayed, TotalTimeChallengeStarted, TotalTimeChallengeFinished, Initialized, Purchased, LastNewStarsAchieved, MultiGamesStarted, MultiRoundsStarted, MultiRoundsFinished, MultiRoundsWon};
	/// <summary>
	/// Each member has a case in getStuffKey; a member without a case would get the bare item main
	/// key.
	/// </summary>
	public enum StuffKey {Visible, Unlocked, Purchased, Used, Initialized};
	public enum InteractionType {StartCinematic};
	
	/// <summary>
	/// Global totals are not tied to a level; they are stored under these exact strings.
	/// </summary>
	public static string totalTimeChallengesStarted = "totalTimeChallengesStarted";
	public static string totalTimeChallengesFinished = "totalTimeChallengesFinished";
	
	public static string totalPointsTimeChallenge = "totalPointsTimeChallenge";
	public static string totalPointsFreePlay = "totalPointsFreePlay";
	
	public static string wasTimeToUpgradeShown = "wasTimeToUpgradeShown";
	public static string isForceingCharacterUpgrade = "isForceingCatUpgrade";
	public static string characterForceToBuyIndex = "characterForceToBuyIndex";

	public static string collectLevelLaunchedAfterTimeToUpgrade = "collectLevelLaunchedAfterTimeToUpgrade";
	public static string forceBuyGoldAdded = "dostolGeldaNaPsa";

    /// <summary>
    /// Followed by a StuffType name, giving keys such as "selectedStuff_Hat".
    /// </summary>
    public static string selectedStuffBase = "selectedStuff_";
	/// <summary>
	/// Used as a base key: setLevelFromBaseKey stores the main key under it and adds the Type,
	/// Number and Floor sub-entries.
	/// </summary>
	public static string levelSelected = "levelSelected";
	public static string levelPreviousPlayed = "levelPrevious";
	public static string isTimeChallengeActive = "timeChallengeActive";
	
	/// <summary>
	/// Base keys for the two door points, read and written through the base-key helpers like
	/// levelSelected.
	/// </summary>
	public static string doorPointActiveFrom = "doorPointActiveFrom";
	public static string doorPointActiveTo = "doorPointActiveTo";
	
	// it is just for sub_keys in preferences
	private static string levelSub_type = "Type";
	private static string levelSub_floor = "Floor";
	/// <summary>
	/// Appended to a base key; Floor holds the level's partNumber.
	/// </summary>
	private static string levelSub_number = "Number";

	// it is just for sub_keys in preferences
	private static string level_Initialized = "_initialized";
	private static string level_Unlocked = "_unlocked";
	private static string level_purchased = "_purchased";
	private static string level_Played = "_played";
	private static string level_LastPlayedTime = "_lastPlayed";
	private static string level_record = "_record";
	/// <summary>
	/// The leading space is part of the stored key, so changing this string would stop existing
	/// star counts from being found.
	/// </summary>
	private static string level_stars = " _stars";
	private static string level_timesPlayed = "_playedCnt";
	private static string level_totalTime = "_totalTimePlayed";
	private static string level_timeChallengesStarted = "_tcStarted";
	private static string level_timeChallengesFinished = "_tcFinished";
	private static string level_lastNewStarsAchieved = "_lastStarsAchieved";
	/// <summary>
	/// These four suffixes carry their own "level_" text, so a full key looks like
	/// "level_House3_1level_multiRoundsStarted".
	/// </summary>
	private static string level_multiRoundsStarted = "level_multiRoundsStarted";
	private static string level_multiGamesStarted = "level_multiGamesStarted";
	private static string level_multiRoundsFinished = "level_multiRoundsFinished";
	private static string level_multiRoundsWon = "level_multiRoundsWon";
	
	// it is just for sub_keys in preferences
	private static string stuff_visible = "_visible";
	private static string stuff_unlocked = "_unlocked";
	private static string stuff_purchased = "_purchased";
	private static string stuff_used = "_used";
	private static string stuff_initialized = "_initialized";
	
	// keys for spawn
	public static string spawnBase 		= "spawn_";
	//spawn count is used for possible arrays so we can use it not only for one variable but for multiple variables
	public static string spawnCount 	    = "count_";
	/// <summary>
	/// Combined with spawnBase, giving prefixes "spawn_count_" and "spawn_event_", so an ID's plain
	/// count and its event count never share an entry.
	/// </summary>
	public static string spawnEvent 	    = "event_";
	/// <summary>
	/// Followed by the main keys of the source and the target level, in that order.
	/// </summary>
	public static string doorDisplayed      = "doorDisplayed_";
	public static string boughtFirstNotPlayed = "boughtFirstNotPlayed";
	

    //----------------------------------------
	// level functions
	//----------------------------------------
	public static string getLevelMainKey(PrefsKeys.LevelType type, int number, int partNumber)
	{
		// Example: House, 3, 1 gives "level_House3_1"; the underscore keeps number 12 part 3 and
		// number 1 part 23 as different keys.
		string keyLevelMain = "level_";
		keyLevelMain += type.ToString();
		keyLevelMain += number.ToString();
		keyLevelMain += "_";
		keyLevelMain += partNumber.ToString();
		return keyLevelMain;
	}
	
	public static string getLevelKey(LevelType type, int number, int partNumber, LevelKey keyType)
	{
		// Every per-field key starts with the main key, so all entries of one level share that
		// prefix.
		string key = getLevelMainKey(type, number, partNumber);

		
		// There is no default case; an unmatched keyType returns the main key unchanged.
		switch(keyType)
		{
			case LevelKey.LastPlayedTime: 
				key += level_LastPlayedTime;
				break;
			case LevelKey.Played: 
				key += level_Played;
				break;
			case LevelKey.Record: 
				key += level_record;
				break;
			case LevelKey.Stars: 
				key += level_stars;
				break;
			case LevelKey.TotalPlayedCnt: 
				key += level_timesPlayed;
				break;
			case LevelKey.TotalTimeChallengeFinished: 
				key += level_timeChallengesFinished;
				break;
			case LevelKey.TotalTimeChallengeStarted: 
				key += level_timeChallengesStarted;
				break;
			case LevelKey.TotalTimePlayed: 
				key += level_totalTime;
				break;
			case LevelKey.Unlocked: 
				key += level_Unlocked;
				break;
			case LevelKey.Initialized: 
				key += level_Initialized;
				break;
			case LevelKey.Purchased:
				key += level_purchased;
				break;
			case LevelKey.LastNewStarsAchieved:
				key += level_lastNewStarsAchieved;
				break;
			case LevelKey.MultiRoundsWon:
				key += level_multiRoundsWon;
				break;
			case LevelKey.MultiRoundsStarted:
				key += level_multiRoundsStarted;
				break;
			case LevelKey.MultiRoundsFinished:
				key += level_multiRoundsFinished;
				break;
			case LevelKey.MultiGamesStarted:
				key += level_multiGamesStarted;
				break;
		}

		return key;
	}
	
	/// <summary>
	/// Rebuilds a full LevelPrefs from the store by reading each field entry under the level's main
	/// key, with 0 or "0" as the default for every entry missing.
	/// </summary>
	public static LevelPrefs loadLevelData(LevelParams level)
	{
		LevelPrefs levelPrefs = new LevelPrefs();

		string key = getLevelMainKey(level.type, level.number, level.partNumber);
		// Only presence is tested here; a stored 0 passes and is then read as initialized false
		// below.
		if(!SimpleCrypt.HasKey(key + level_Initialized))
		{
			return levelPrefs;
		}
		
		// Flags count as true only for an exact 1; any other stored int gives false.
		if(SimpleCrypt.GetInt(key + level_Initialized, 0) == 1)
		{
			levelPrefs.initialized = true;
		}
		else
		{
			levelPrefs.initialized = false;
		}
		
		if(SimpleCrypt.GetInt(key + level_Unlocked, 0) == 1)
		{
			levelPrefs.unlocked = true;
		}
		else
		{
			levelPrefs.unlocked = false;
		}
		
		if(SimpleCrypt.GetInt(key + level_Played, 0) == 1)
		{
			levelPrefs.played = true;
		}
		else
		{
			levelPrefs.played = false;
		}
		
		if(SimpleCrypt.GetInt(key + level_purchased, 0) == 1)
		{
			levelPrefs.purchased = true;
		}
		else
		{
			levelPrefs.purchased = false;
		}
		
		
		// The last played time is a long kept as a string and written by saveLevelData through
		// ToString; the default "0" gives 0, while a non-numeric string makes Convert.ToInt64
		// throw FormatException.
		string lastPlayed = SimpleCrypt.GetString(key + level_LastPlayedTime, "0");
		
		levelPrefs.lastPlayedTime = System.Convert.ToInt64(lastPlayed);
		levelPrefs.record = SimpleCrypt.GetInt(key + level_record, 0);
		levelPrefs.stars = SimpleCrypt.GetInt(key + level_stars, 0);
		levelPrefs.timeChallengesFinished = SimpleCrypt.GetInt(key + level_timeChallengesFinished, 0);
		levelPrefs.timeChallengesStarted = SimpleCrypt.GetInt(key + level_timeChallengesStarted, 0);
		levelPrefs.timesPlayed = SimpleCrypt.GetInt(key + level_timesPlayed, 0);
		levelPrefs.totalTime = SimpleCrypt.GetFloat(key + level_totalTime, 0);
		levelPrefs.lastNewStarAchievedTCFinished = SimpleCrypt.GetInt(key + level_lastNewStarsAchieved, 0);
		
		// initializeLevel does not write the multiplayer counters, so these defaults of 0 apply
		// until saveLevelData has run for the level.
		levelPrefs.gamesStartedMultiplayer = SimpleCrypt.GetInt(key + level_multiGamesStarted, 0);
		levelPrefs.roundsFinishedMultiplayer = SimpleCrypt.GetInt(key + level_multiRoundsFinished, 0);
		levelPrefs.roundsStartedMultiplayer = SimpleCrypt.GetInt(key + level_multiRoundsStarted, 0);
		levelPrefs.roundsWonMultiplayer = SimpleCrypt.GetInt(key + level_multiRoundsWon, 0);
		
		
		return levelPrefs;
	}
	
	/// <summary>
	/// Writes every field of the record through the typed setters, and each call rebuilds its key
	/// with getLevelKey. Because Initialized is written as well, a level saved here is afterwards
	/// found by loadLevelData and skipped by initializeLevel.
	/// </summary>
	public static void saveLevelData(LevelData ldata)
	{
		LevelPrefs levelPrefs = ldata.levelPrefs;
		LevelParams level = ldata.levelParams;
		
		setLevelKeyInt(level, LevelKey.LastNewStarsAchieved, levelPrefs.lastNewStarAchievedTCFinished);
		// Stored as a string so that the long value round-trips through loadLevelData's
		// Convert.ToInt64.
		setLevelKeyString(level, LevelKey.LastPlayedTime, levelPrefs.lastPlayedTime.ToString());
		setLevelKeyBool(level, LevelKey.Played, levelPrefs.played);
		setLevelKeyBool(level, LevelKey.Purchased, levelPrefs.purchased);
		setLevelKeyInt(level, LevelKey.Record, levelPrefs.record);
		setLevelKeyInt(level, LevelKey.Stars, levelPrefs.stars);
		setLevelKeyInt(level, LevelKey.TotalPlayedCnt, levelPrefs.timesPlayed);
		setLevelKeyInt(level, LevelKey.TotalTimeChallengeFinished, levelPrefs.timeChallengesFinished);
		setLevelKeyInt(level, LevelKey.TotalTimeChallengeStarted, levelPrefs.timeChallengesStarted);
		setLevelKeyFloat(level, LevelKey.TotalTimePlayed, levelPrefs.totalTime);
		setLevelKeyBool(level, LevelKey.Unlocked, levelPrefs.unlocked);
		setLevelKeyBool(level, LevelKey.Initialized, levelPrefs.initialized);
		
		setLevelKeyInt(level, LevelKey.MultiGamesStarted, levelPrefs.gamesStartedMultiplayer);
		setLevelKeyInt(level, LevelKey.MultiRoundsWon, levelPrefs.roundsWonMultiplayer);
		setLevelKeyInt(level, LevelKey.MultiRoundsStarted, levelPrefs.roundsStartedMultiplayer);
		setLevelKeyInt(level, LevelKey.MultiRoundsFinished, levelPrefs.roundsFinishedMultiplayer);
	}
	
	/// <summary>
	/// The overloads with a defaultValue pass it to SimpleCrypt for a missing entry; the overloads
	/// without one leave that case to SimpleCrypt's own default.
	/// </summary>
	public static int getLevelKeyInt(LevelParams level, LevelKey keyType, int defaultValue)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	
	public static void setLevelKeyInt(LevelParams level, LevelKey keyType, int value)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		SimpleCrypt.SetInt(key, value);
	}
	
	public static int getLevelKeyInt(LevelParams level, LevelKey keyType)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		return SimpleCrypt.GetInt(key);
	}
	
	
	public static string getLevelKeyString(LevelParams level, LevelKey keyType, string defaultValue)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		return SimpleCrypt.GetString(key, defaultValue);
	}
	
	public static void setLevelKeyString(LevelParams level, LevelKey keyType, string value)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		SimpleCrypt.SetString(key, value);
	}
	
	public static string getLevelKeyString(LevelParams level, LevelKey keyType)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		return SimpleCrypt.GetString(key);
	}

	public static bool getLevelKeyBool(LevelParams level, LevelKey keyType, bool defaultValue)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		// The default is turned into 1 or 0 so it can serve as the int fallback; for example,
		// default true with no entry gives true, while a stored 2 gives false.
		int i = 0;
		if(defaultValue)
		{
			i = 1;
		}
		
		if(SimpleCrypt.GetInt(key, i) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setLevelKeyBool(LevelParams level, LevelKey keyType, bool value)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		// Only 1 and 0 are written, which is what the bool readers in this class expect.
		if(value)
		{
			SimpleCrypt.SetInt(key, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key, 0);
		}
	}
	
	public static bool getLevelKeyBool(LevelParams level, LevelKey keyType)
	{
		// Same as the overload above with default false, so a missing entry reads as false.
		return getLevelKeyBool(level, keyType, false);
	}
	
	public static float getLevelKeyFloat(LevelParams level, LevelKey keyType, float defaultValue)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		return SimpleCrypt.GetFloat(key, defaultValue);
	}
	
	public static void setLevelKeyFloat(LevelParams level, LevelKey keyType, float value)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		SimpleCrypt.SetFloat(key, value);
	}
	
	public static float getLevelKeyFloat(LevelParams level, LevelKey keyType)
	{
		string key = getLevelKey(level.type, level.number, level.partNumber, keyType);
		
		return SimpleCrypt.GetFloat(key);
	}
	
	
	// if is !initialized than ise initialized to "unlocked/locked"
	public static void initializeLevel(LevelParams level, bool isUnlocked)
	{
		// Unpacks the LevelParams and applies the same once-only rule as the overload below.
		initializeLevel(level.type, level.number, level.partNumber, isUnlocked);
	}
	
	
	/// <summary>
	/// Writes starting values only for a level that has no initialized entry. Once that entry
	/// exists, later calls do nothing even with a different isUnlocked, so unlocking an already
	/// initialized level has to go through setLevelKeyBool.
	/// </summary>
	public static void initializeLevel(LevelType type, int number, int partNumber, bool isUnlocked)
	{
		string key = getLevelMainKey(type, number, partNumber);
		if(SimpleCrypt.HasKey(key + level_Initialized))
		{
			return;
		}

		
		if(isUnlocked)
		{
			SimpleCrypt.SetInt(key + level_Unlocked, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key + level_Unlocked, 0);
		}
		
		
		// Counters start at zero; the multiplayer counters are not written here and read as 0
		// through their defaults.
		SimpleCrypt.SetFloat(key + level_totalTime, 0);
		SimpleCrypt.SetInt(key + level_timesPlayed, 0);
		SimpleCrypt.SetInt(key + level_timeChallengesStarted, 0);
		SimpleCrypt.SetInt(key + level_lastNewStarsAchieved, 0);
		SimpleCrypt.SetInt(key + level_timeChallengesFinished, 0);
		SimpleCrypt.SetInt(key + level_stars, 0);
		SimpleCrypt.SetInt(key + level_record, 0);
		SimpleCrypt.SetInt(key + level_purchased, 0);
		SimpleCrypt.SetInt(key + level_Played, 0);
		SimpleCrypt.SetString(key + level_LastPlayedTime, "0");
		
		
		// Written after the other fields because the presence check at the top tests this entry;
		// if the run stops earlier, the next call writes the record again.
		SimpleCrypt.SetInt(key + level_Initialized, 1);
	}
	
	
	//-------------------------------
	// time challenge
	//-------------------------------
	public static void setTimeChallengesStarted(int val)
	{
		SimpleCrypt.SetInt(totalTimeChallengesStarted, val);
	}
	public static int getTimeChallengesStarted()
	{
		return getTimeChallengesStarted(0);
	}
	
	public static int getTimeChallengesStarted(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalTimeChallengesStarted, defaultVal);
	}
	/// <summary>
	/// Read, add and write back, with 0 for a missing entry: stored 4 and val 2 give 6; nothing
	/// stored and val 2 give 2; a negative val lowers the count.
	/// </summary>
	public static void increaseTimeChallengesStarted(int val)
	{
		val += getTimeChallengesStarted(0);
		SimpleCrypt.SetInt(totalTimeChallengesStarted, val);
	}

	public static void setTimeChallengesFinished(int val)
	{
		SimpleCrypt.SetInt(totalTimeChallengesFinished, val);
	}
	
	public static int getTimeChallengesFinished()
	{
		return getTimeChallengesFinished(0);
	}
	
	public static int getTimeChallengesFinished(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalTimeChallengesFinished, defaultVal);
	}
	
	/// <summary>
	/// Same read-add-write as increaseTimeChallengesStarted, but it stores through
	/// setTimeChallengesFinished.
	/// </summary>
	public static void increaseTimeChallengesFinished(int val)
	{
		val += getTimeChallengesFinished(0);
		setTimeChallengesFinished(val);
	}
	

	public static void setTotalPointsTimeChallenge(int val)
	{
		SimpleCrypt.SetInt(totalPointsTimeChallenge, val);
	}
	
	/// <summary>
	/// No default is passed, so a missing entry gets whatever SimpleCrypt's one-argument GetInt
	/// returns.
	/// </summary>
	public static int getTotalPointsTimeChallenge()
	{
		return SimpleCrypt.GetInt(totalPointsTimeChallenge);
	}
	
	public static int getTotalPointsTimeChallenge(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalPointsTimeChallenge, defaultVal);
	}
	
	/// <summary>
	/// Adds val to the stored total, starting from 0 when nothing is stored; for example, 100
	/// stored plus 25 gives 125.
	/// </summary>
	public static void addTotalPointsTimeChallenge(int val)
	{
		SimpleCrypt.SetInt(totalPointsTimeChallenge, (SimpleCrypt.GetInt(totalPointsTimeChallenge, 0) + val));
	}

	public static void setTotalPointsFreePlay(int val)
	{
		SimpleCrypt.SetInt(totalPointsFreePlay, val);
	}
	
	public static int getTotalPointsFreePlay()
	{
		return SimpleCrypt.GetInt(totalPointsFreePlay);
	}
	
	public static int getTotalPointsFreePlay(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalPointsFreePlay, defaultVal);
	}
	
	public static void addTotalPointsFreePlay(int val)
	{
		SimpleCrypt.SetInt(totalPointsFreePlay, (SimpleCrypt.GetInt(totalPointsFreePlay, 0) + val));
	}


	/// <summary>
	/// True only when the stored value, or defaultVal when nothing is stored, equals 1; a
	/// defaultVal of 2 gives false.
	/// </summary>
	public static bool getTimeToUpgradeShown(int defaultVal)
	{
		int val = SimpleCrypt.GetInt(wasTimeToUpgradeShown, defaultVal);
		
		if(val == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setTimeToUpgradeShown(bool wasShown)
	{
		// Stores 1 for true and 0 for false, matching the exact-1 check in the getter.
		int val = 0;
		if(wasShown)
		{
			val = 1;
		}
		SimpleCrypt.SetInt(wasTimeToUpgradeShown, val);
	}

	/// <summary>
	/// Same exact-1 rule as getTimeToUpgradeShown, applied to the isForceingCharacterUpgrade entry.
	/// </summary>
	public static bool getForceingCharacterUpgrade(int defaultVal)
	{
		int val = SimpleCrypt.GetInt(isForceingCharacterUpgrade, defaultVal);
		
		if(val == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setForceingCharacterUpgrade(bool force)
	{
		int val = 0;
		if(force)
		{
			val = 1;
		}
		SimpleCrypt.SetInt(isForceingCharacterUpgrade, val);
	}
	
	public static bool getcollectLevelLaunchedAfterTimeToUpgrade(int defaultVal)
	{
		int val = SimpleCrypt.GetInt(collectLevelLaunchedAfterTimeToUpgrade, defaultVal);
		
		if(val == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setCollectLevelLaunchedAfterTimeToUpgrade(bool launched)
	{
		int val = 0;
		if(launched)
		{
			val = 1;
		}
		SimpleCrypt.SetInt(collectLevelLaunchedAfterTimeToUpgrade, val);
	}
	
	/// <summary>
	/// Returns the stored int as is, or defaultVal when no entry exists.
	/// </summary>
	public static int getCharacterForceToBuyIndex(int defaultVal)
	{
		return SimpleCrypt.GetInt(characterForceToBuyIndex, defaultVal);
	}
	public static void setCharacterForceToBuyIndex(int forceCharacterIndex)
	{
		SimpleCrypt.SetInt(characterForceToBuyIndex, forceCharacterIndex);
	}
	
	/// <summary>
	/// Same exact-1 rule as the other flag getters, applied to the forceBuyGoldAdded entry.
	/// </summary>
	public static bool getForceBuyGoldAdded(int defaultVal)
	{
		int val = SimpleCrypt.GetInt(forceBuyGoldAdded, defaultVal);
		
		if(val == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setForceBuyGoldAdded(bool added)
	{
		int val = 0;
		if(added)
		{
			val = 1;
		}
		SimpleCrypt.SetInt(forceBuyGoldAdded, val);
	}
	
	//-------------------------------
	// level key
	//-------------------------------
	
	public static void setTimeChallengeActive(bool isActive)
	{
		if(isActive)
		{
			SimpleCrypt.SetInt(isTimeChallengeActive, 1);
		}
		else
		{
			SimpleCrypt.SetInt(isTimeChallengeActive, 0);
		}
	}
	
	/// <summary>
	/// Default 0, so a flag that was never set reads as false.
	/// </summary>
	public static bool getTimeChallengeActiv()
	{
		if(SimpleCrypt.GetInt(isTimeChallengeActive, 0) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// ----------------------------------
	// selected level
	//-----------------------------------
	
	
	public static void setLevelSelected(LevelType type, int number, int partNumber)
	{
		// Stores the level as three sub-entries under levelSelected, plus its combined main key.
		setLevelFromBaseKey(levelSelected, type, number, partNumber);
	}
	
	public static void setLevelSelected(LevelParams levelParams)
	{
		setLevelFromBaseKey(levelSelected, levelParams.type, levelParams.number, levelParams.partNumber);
	}
	
	/// <summary>
	/// Rebuilt from the Type, Number and Floor sub-entries; if nothing was ever stored, this gives
	/// Map, 0, 0.
	/// </summary>
	public static LevelParams getLevelSelected()
	{
		return getLevelFromBaseKey(levelSelected);
	}
	
	/// <summary>
	/// Reads the same entries as the private getDoorPointFrom.
	/// </summary>
	public static LevelParams getDoorFrom()
	{
		return getLevelFromBaseKey(doorPointActiveFrom);
	}
	
	public static LevelParams getDoorTo()
	{
		return getLevelFromBaseKey(doorPointActiveTo);
	}

	
	//-----------------------------------
	// last played level
	//-----------------------------------
	public static void setLevelPreviousPlayed(LevelType type, int number, int partNumber)
	{
		setLevelFromBaseKey(levelPreviousPlayed, type, number, partNumber);
	}
	public static void setLevelPreviousPlayed(LevelParams levelParams)
	{
		setLevelFromBaseKey(levelPreviousPlayed, levelParams.type, levelParams.number, levelParams.partNumber);
	}
	
	public static LevelParams getLevelPreviousPlayed()
	{
		return getLevelFromBaseKey(levelPreviousPlayed);
	}
	
	
	//-------------------------
	// level from base key
	//-------------------------
	private static LevelParams getLevelFromBaseKey(string baseKey)
	{
		// Default "Map" when no type is stored; Enum.Parse ignores case, so "map" is also
		// accepted, but a name that is not a LevelType member throws ArgumentException.
		string typeName = SimpleCrypt.GetString(baseKey + levelSub_type, "Map");
		LevelType type = (LevelType)Enum.Parse(typeof(LevelType), typeName, true);
		
		int number = SimpleCrypt.GetInt(baseKey + levelSub_number, 0);
		int floor = SimpleCrypt.GetInt(baseKey + levelSub_floor, 0);
		
		// The floor value goes in the third position, where setLevelFromBaseKey stored partNumber.
		return new LevelParams(type, number, floor);
	}
	
	private static void setLevelFromBaseKey(string baseKey, LevelType type, int number, int partNumber)
	{
		// The combined main key is stored under the base key itself, but getLevelFromBaseKey does
		// not read it. Example: levelSelected with House, 2, 1 writes "levelSelected" =
		// "level_House2_1", "levelSelectedType" = "House", "levelSelectedNumber" = 2 and
		// "levelSelectedFloor" = 1.
		SimpleCrypt.SetString(baseKey, getLevelMainKey(type, number, partNumber));
		
		SimpleCrypt.SetString(baseKey + levelSub_type, type.ToString());
		SimpleCrypt.SetInt(baseKey + levelSub_number, number);
		SimpleCrypt.SetInt(baseKey + levelSub_floor, partNumber);
	}
	
	/// <summary>
	/// Writes the same entries as the overload above, taking the fields from a LevelParams; the
	/// door point setters use it.
	/// </summary>
	private static void setLevelFromBaseKey(string baseKey, LevelParams level)
	{
		SimpleCrypt.SetString(baseKey, getLevelMainKey(level.type, level.number, level.partNumber));
		
		SimpleCrypt.SetString(baseKey + levelSub_type, level.type.ToString());
		SimpleCrypt.SetInt(baseKey + levelSub_number, level.number);
		SimpleCrypt.SetInt(baseKey + levelSub_floor, level.partNumber);
	}

	public static void setDoorPointFrom(LevelParams levelFrom)
	{
		setLevelFromBaseKey(doorPointActiveFrom,levelFrom);
	}

	public static void setDoorPointTo(LevelParams levelTo)
	{
		setLevelFromBaseKey(doorPointActiveTo, levelTo);
	}

	/// <summary>
	/// Reads the same entries as the public getDoorFrom.
	/// </summary>
	private static LevelParams getDoorPointFrom()
	{
		return getLevelFromBaseKey(doorPointActiveFrom);
	}
	
	private static LevelParams getDoorPointTo()
	{
		return getLevelFromBaseKey(doorPointActiveTo);
	}
	
	//------------------------------
	// stuffs - selectedStuffs
	//------------------------------
	public static int getSelectedStuff(StuffType type)
	{
		string key = selectedStuffBase;
		// Character is read under Cat's key, "selectedStuff_Cat".
		if(type == StuffType.Character)
		{
			type = StuffType.Cat;
		}
		key += type.ToString();
		return SimpleCrypt.GetInt(key, -1);
	}
	
	/// <summary>
	/// Same key as the overload above, with the caller's default in place of -1.
	/// </summary>
	public static int getSelectedStuff(StuffType type, int defaultValue)
	{
		string key = selectedStuffBase;
		if(type == StuffType.Character)
		{
			type = StuffType.Cat;
		}
		key += type.ToString();
		
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	
	public static void setSelectedStuff(StuffType type, int value)
	{
		//for now we dont want some diferent number of characters and cats - so it is just one
		string key = selectedStuffBase;
		if(type == StuffType.Character)
		{
			type = StuffType.Cat;
		}
		key += type.ToString();
		SimpleCrypt.SetInt(key, value);
	}
	
	
	
	//------------------------------
	// stuffs 
	//------------------------------
	private static string getStuffMainKey(StuffType type, int number)
	{
		// for now dont want to have for cats and characters different numbers
		if(type == StuffType.Character)
		{
			type = StuffType.Cat;
		}
		return type.ToString() + "_" + number;
	}
	
	/// <summary>
	/// Appends the suffix for keyType to the item's main key; for example, Hat, 4, Used gives
	/// "Hat_4_used".
	/// </summary>
	private static string getStuffKey(StuffType type, int number, StuffKey keyType)
	{
		string key = getStuffMainKey(type, number);
		switch(keyType)
		{
			case StuffKey.Purchased:
				key += stuff_purchased;
				break;
			case StuffKey.Visible:
				key += stuff_visible;
				break;
			case StuffKey.Unlocked:
				key += stuff_unlocked;
				break;
			case StuffKey.Used:
				key += stuff_used;
				break;
			case StuffKey.Initialized:
				key += stuff_initialized;
				break;
		}
		
		return key;
	}
	
	/// <summary>
	/// Writes one flag as 1 or 0 under the key from getStuffKey.
	/// </summary>
	public static void saveStuffKey(StuffType type, int number, StuffKey keyType, bool value)
	{
		string key = getStuffKey(type, number, keyType);
		if(value)
		{
			SimpleCrypt.SetInt(key, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key, 0);
		}
		
	}
	
	/// <summary>
	/// Starts with every flag false and sets a flag to true only where exactly 1 is stored. The
	/// initialized entry is not read, so an item that was never initialized reads as all false.
	/// </summary>
	public static StuffParams getStuffParams(StuffType type, int number)
	{
		string key = getStuffMainKey(type, number);
		
		StuffParams stuff = new StuffParams(type, number, false,false,false,false);
		
		if(SimpleCrypt.GetInt(key + stuff_visible, 0) == 1)
		{
			stuff.visible = true;
		}
		
		if(SimpleCrypt.GetInt(key + stuff_used, 0) == 1)
		{
			stuff.used = true;
		}
		
		if(SimpleCrypt.GetInt(key + stuff_unlocked, 0) == 1)
		{
			stuff.unlocked = true;
		}
		
		if(SimpleCrypt.GetInt(key + stuff_purchased, 0) == 1)
		{
			stuff.purchased = true;
		}
		
		return stuff;
	}
	
	// this will save all values in stuff
	public static void saveStuff(StuffParams stuff)
	{
		string key = getStuffMainKey(stuff.type, stuff.number);
		
		if(stuff.visible)
		{
			SimpleCrypt.SetInt(key + stuff_visible, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key + stuff_visible, 0);
		}
		
		if(stuff.used)
		{
			SimpleCrypt.SetInt(key + stuff_used, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key + stuff_used, 0);
		}
		
		if(stuff.purchased)
		{
			SimpleCrypt.SetInt(key + stuff_purchased, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key + stuff_purchased, 0);
		}
		
		if(stuff.unlocked)
		{
			SimpleCrypt.SetInt(key + stuff_unlocked, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key + stuff_unlocked, 0);
		}
	}
	
	/// <summary>
	/// Writes the item's flags only the first time; once the initialized entry exists, later calls
	/// return without writing, even with different values.
	/// </summary>
	public static void initializeStuff(StuffParams stuff)
	{
		string key = getStuffMainKey(stuff.type, stuff.number);
		if(SimpleCrypt.HasKey(key + stuff_initialized))
		{
			return;
		}
		saveStuff(stuff);
		SimpleCrypt.SetInt(key + stuff_initialized, 1);
	}
	
	/// <summary>
	/// Works for any StuffKey, including Initialized, because getStuffKey covers every member; a
	/// missing entry reads as false.
	/// </summary>
	public static bool getStuffParam(StuffType type, int number, StuffKey keyType)
	{
		string key = getStuffKey(type, number, keyType);
		
		int val = SimpleCrypt.GetInt(key, 0);
		
		if(val == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	
	//-------------------------
	// spawns
	//-------------------------
	
	public static int getSpawnCount(string spawnID, int defaultValue)
	{
		
		// Example: spawnID "coin" gives the key "spawn_count_coin".
		string key = spawnBase + spawnCount + spawnID;
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	public static int getSpawnCount(string spawnID, int defaultValue, LevelParams level)
	{
		// Appends the level's main key to the ID, so "coin" in Garden, 2, 0 becomes
		// "spawn_count_coinlevel_Garden2_0"; the reassignment only changes the local copy of the
		// string.
		spawnID += getLevelMainKey(level.type, level.number, level.partNumber);
		string key = spawnBase + spawnCount + spawnID;
		
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	
	public static void setSpawnCount(string spawnID, int value)
	{
		string key = spawnBase + spawnCount + spawnID;
		SimpleCrypt.SetInt(key, value);
	}
	public static void setSpawnCount(string spawnID, int value, LevelParams level)
	{
		spawnID += getLevelMainKey(level.type, level.number, level.partNumber);
		string key = spawnBase + spawnCount + spawnID;
		
		SimpleCrypt.SetInt(key, value);
	}
	/// <summary>
	/// Read, add and write back, with 0 for a missing entry; stored 3 plus 2 gives 5.
	/// </summary>
	public static void increaseSpawnCount(string spawnID, int increaseValue, LevelParams level)
	{
		spawnID += getLevelMainKey(level.type, level.number, level.partNumber);
		string key = spawnBase + spawnCount + spawnID;
		
		int value = SimpleCrypt.GetInt(key, 0);
		value += increaseValue;
		SimpleCrypt.SetInt(key, value);
	}
	
	public static void increaseSpawnCount(string spawnID, int increaseValue)
	{
		string key = spawnBase + spawnCount + spawnID;
		
		int value = SimpleCrypt.GetInt(key, 0);
		value += increaseValue;
		SimpleCrypt.SetInt(key, value);
	}
	
	// special count for ivnets - for belopw procedures
	public static int getSpawnEventCount(string spawnID, int defaultValue)
	{
		// Same key scheme as the spawn counts but with the "event_" prefix.
		string key = spawnBase + spawnEvent + spawnID;
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	
	public static int getSpawnEventCount(string spawnID, int defaultValue, LevelParams level)
	{
		spawnID += getLevelMainKey(level.type, level.number, level.partNumber);
		string key = spawnBase + spawnEvent + spawnID;
		
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	
	public static void setSpawnEventCount(string spawnID, int value)
	{
		string key = spawnBase + spawnEvent + spawnID;
		SimpleCrypt.SetInt(key, value);
	}
	public static void setSpawnEventCount(string spawnID, int value, LevelParams level)
	{
		spawnID += getLevelMainKey(level.type, level.number, level.partNumber);
		string key = spawnBase + spawnEvent + spawnID;
		
		SimpleCrypt.SetInt(key, value);
	}
	/// <summary>
	/// Same read-add-write as increaseSpawnCount, on the event entry for this level.
	/// </summary>
	public static void increaseSpawnEventCount(string spawnID, int increaseValue, LevelParams level)
	{
		spawnID += getLevelMainKey(level.type, level.number, level.partNumber);
		string key = spawnBase + spawnEvent + spawnID;
		
		int value = SimpleCrypt.GetInt(key, 0);
		value += increaseValue;
		SimpleCrypt.SetInt(key, value);
	}
	
	public static void increaseSpawnEventCount(string spawnID, int increaseValue)
	{
		string key = spawnBase + spawnEvent + spawnID;
		
		int value = SimpleCrypt.GetInt(key, 0);
		value += increaseValue;
		SimpleCrypt.SetInt(key, value);
	}
	
	// door displayed
	
	public static bool getDoorDisplayed(LevelParams levelFrom, LevelParams levelTo, bool defaultValue)
	{
		string key = doorDisplayed;
		key += getLevelMainKey(levelFrom.type, levelFrom.number, levelFrom.partNumber);
		key += getLevelMainKey(levelTo.type, levelTo.number, levelTo.partNumber);
		
		int i = 0;
		if(defaultValue)
		{
			i = 1;
		}
		
		if(SimpleCrypt.GetInt(key, i) == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Builds the same key as getDoorDisplayed and stores 1 or 0.
	/// </summary>
	public static void setDoorDisplayed(LevelParams levelFrom, LevelParams levelTo, bool value)
	{
		string key = doorDisplayed;
		key += getLevelMainKey(levelFrom.type, levelFrom.number, levelFrom.partNumber);
		key += getLevelMainKey(levelTo.type, levelTo.number, levelTo.partNumber);
		
		int i = 0;
		if(value)
		{
			i = 1;
		}
		
		SimpleCrypt.SetInt(key, i);
	}
	
	public static void setBoughtNotPlayed(bool value)
	{
		SimpleCrypt.SetInt(boughtFirstNotPlayed, value ? 1 : 0);
	}

	/// <summary>
	/// Missing entry falls back to defaultValue, and only a stored 1 reads as true.
	/// </summary>
	public static bool getBoughtNotPlayed(bool defaultValue = false)
	{
		return SimpleCrypt.GetInt(boughtFirstNotPlayed, defaultValue ? 1 : 0) == 1 ? true : false;
	}
	
	
}
