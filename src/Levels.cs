/*
 * Holds the scene's level list and, through PrefsKeys, the selected level. Lookups match type,
 * number and part by linear search and give null for a level that is not listed. Each level's
 * prefs are reloaded on Start, on getLevelPrefs and before its scene loads, and every reload
 * unlocks a locked level whose required level has enough stars.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's levels as the scene lists them, the active (selected) level, and loading a level's scene.
/// </summary>
public class Levels : MonoBehaviour
{
	public List<LevelData> levels = new List<LevelData>();
	public LevelParams firstLevelParams;

	private static Levels instance;

	public static Levels Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<Levels>();
				if (instance == null)
				{
					instance = new GameObject("Levels").AddComponent<Levels>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	void Start()
	{
		for (int i = 0; i < levels.Count; i++)
		{
			loadPrefs(levels[i]);
		}
	}

	public LevelParams getActiveLevel()
	{
		return PrefsKeys.getLevelSelected();
	}

	public LevelData getActiveLevelData()
	{
		return getLevelData(getActiveLevel());
	}

	public LevelData getLevelData(LevelParams level)
	{
		for (int i = 0; i < levels.Count; i++)
		{
			LevelParams p = levels[i].levelParams;
			if (p.type == level.type && p.number == level.number && p.partNumber == level.partNumber)
			{
				return levels[i];
			}
		}
		return null;
	}

	// reads the level's prefs again (and opens it if its requirement is met)
	public LevelPrefs getLevelPrefs(LevelParams level)
	{
		LevelData data = getLevelData(level);
		if (data == null)
		{
			// A level outside the list is read straight from prefs, with no initialization or
			// unlock check.
			return PrefsKeys.loadLevelData(level);
		}
		return loadPrefs(data);
	}

	private LevelPrefs loadPrefs(LevelData data)
	{
		LevelUnlockRequirments req = data.unlockRequirements;
		// A level with no requirement, or one naming no level, is initialized as unlocked.
		bool open = req == null || req.level == null;
		PrefsKeys.initializeLevel(data.levelParams, open);
		data.levelPrefs = PrefsKeys.loadLevelData(data.levelParams);
		// Stars are checked only while the level is locked: a requirement of 2 stars on House_1_0
		// opens it once that level has 2, and the unlock is saved.
		if (!data.levelPrefs.unlocked && !open && PrefsKeys.getLevelKeyInt(req.level, PrefsKeys.LevelKey.Stars, 0) >= req.stars)
		{
			data.levelPrefs.unlocked = true;
			PrefsKeys.setLevelKeyBool(data.levelParams, PrefsKeys.LevelKey.Unlocked, true);
		}
		return data.levelPrefs;
	}

	// "House_1_0" as LevelParams.makeString writes it; null for anything else
	public LevelParams getLevelByString(string level)
	{
		string[] parts = level == null ? new string[0] : level.Split('_');
		int number, partNumber;
		if (parts.Length != 3 || !System.Enum.IsDefined(typeof(PrefsKeys.LevelType), parts[0]) || !int.TryParse(parts[1], out number) || !int.TryParse(parts[2], out partNumber))
		{
			StaticHelpers.Log("Levels.getLevelByString: not a level: " + level);
			return null;
		}
		return new LevelParams((PrefsKeys.LevelType)System.Enum.Parse(typeof(PrefsKeys.LevelType), parts[0]), number, partNumber);
	}

	public bool findUnlockRequirements(LevelParams level, out LevelUnlockRequirments requirements)
	{
		LevelData data = getLevelData(level);
		requirements = data == null ? null : data.unlockRequirements;
		return requirements != null;
	}

	// the rewards of the stars that score reaches and the record before it did not
	public List<RewardData> getRewardsFromScore(int previousRecord, int score, LevelParams level)
	{
		List<RewardData> rewards = new List<RewardData>();
		LevelData data = getLevelData(level);
		if (data == null)
		{
			return rewards;
		}
		// With thresholds 100, 200 and 300, a previous record of 150 and a score of 320 give the
		// rewards of stars two and three; star one was already earned.
		int[] points = new int[] {data.pointsOneStar, data.pointsTwoStar, data.pointsThreeStar};
		// Stops at the shorter of the thresholds and starRewards, so stars beyond the listed
		// rewards give nothing.
		for (int i = 0; i < points.Length && i < data.starRewards.Length; i++)
		{
			if (score >= points[i] && previousRecord < points[i])
			{
				rewards.Add(data.starRewards[i]);
			}
		}
		return rewards;
	}

	// selects the level (and whether its time challenge starts), counts the load and loads its scene
	public void loadLevel(LevelParams level, bool countLoad, bool timeChallenge = false)
	{
		// The selection and the time-challenge flag are stored before the lookup, so they stay set
		// even when the level is not found and no scene loads.
		PrefsKeys.setLevelSelected(level);
		PrefsKeys.setTimeChallengeActive(timeChallenge);
		if (countLoad)
		{
			PrefsKeysMain.setLevelsLoaded(PrefsKeysMain.getLevelsLoaded() + 1);
		}
		LevelData data = getLevelData(level);
		if (data == null)
		{
			Debug.LogError("Levels.loadLevel: no level " + level.makeString());
			return;
		}
		loadPrefs(data);
		Application.LoadLevel(data.sceneName);
	}

	public void unloadLevel()
	{
		Resources.UnloadUnusedAssets();
	}
}
