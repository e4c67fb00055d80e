using UnityEngine;

/// <summary>
/// Counts the active level's plays, time challenges and play time into its level prefs and saves them.
/// </summary>
public class LevelStatsManager : MonoBehaviour
{
	private bool counting;
	private float countingStartTime;

	private static LevelStatsManager instance;

	public static LevelStatsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<LevelStatsManager>();
				if (instance == null)
				{
					instance = new GameObject("LevelStatsManager").AddComponent<LevelStatsManager>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Called when a level starts: it is played once more, now.
	/// </summary>
	public void startLevelStats()
	{
		counting = false;
		LevelData data = Levels.Instance.getActiveLevelData();
		data.levelPrefs.played = true;
		data.levelPrefs.timesPlayed++;
		data.levelPrefs.lastPlayedTime = System.DateTime.UtcNow.Ticks;
		PrefsKeys.saveLevelData(data);
	}

	public void startCountingTime()
	{
		counting = true;
		countingStartTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Adds the time played since startCountingTime to the level and to the total, once.
	/// </summary>
	public void stopCountingTimeAndSave()
	{
		if (!counting)
		{
			return;
		}
		counting = false;
		float played = Time.realtimeSinceStartup - countingStartTime;
		LevelData data = Levels.Instance.getActiveLevelData();
		data.levelPrefs.totalTime += played;
		PrefsKeys.saveLevelData(data);
		PrefsKeysMain.setTotalTimePlayed(PrefsKeysMain.getTotalTimePlayed() + played);
	}

	public void increaseTimeChallengesStarted()
	{
		LevelData data = Levels.Instance.getActiveLevelData();
		data.levelPrefs.timeChallengesStarted++;
		PrefsKeys.saveLevelData(data);
	}

	public void increaseTimeChallengesFinished()
	{
		LevelData data = Levels.Instance.getActiveLevelData();
		data.levelPrefs.timeChallengesFinished++;
		PrefsKeys.saveLevelData(data);
	}
}
