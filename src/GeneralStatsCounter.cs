using UnityEngine;

/// <summary>
/// The game-wide counters: time challenges, their points, gold and gems spent, and the play time milestones reported.
/// </summary>
public class GeneralStatsCounter : MonoBehaviour
{
	// Every this many seconds of total play time one milestone is reported.
	public float timeMilestoneSeconds = 3600f;
	private static string timeMilestoneSentKey = "timeMilestoneSent";

	private static GeneralStatsCounter instance;

	public static GeneralStatsCounter Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<GeneralStatsCounter>();
				if (instance == null)
				{
					instance = new GameObject("GeneralStatsCounter").AddComponent<GeneralStatsCounter>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void addTimeChallengesStarted(int count)
	{
		PrefsKeys.increaseTimeChallengesStarted(count);
	}

	public void addTimeChallengesFinished(int count)
	{
		PrefsKeys.increaseTimeChallengesFinished(count);
	}

	public void addTotalPointsTimeChallenge(int points)
	{
		PrefsKeys.addTotalPointsTimeChallenge(points);
	}

	public void addTotalGoldSpent(int gold, PrefsKeysMain.PurchaseCategory category)
	{
		PrefsKeysMain.setTotalGoldSpent(PrefsKeysMain.getTotalGoldSpent() + gold);
		PrefsKeysMain.addDetailedStat(CloudStatisticsKeys.totalGoldSpent + category, gold);
	}

	public void addTotalGemsSpent(int gems, PrefsKeysMain.PurchaseCategory category)
	{
		PrefsKeysMain.setTotalGemsSpent(PrefsKeysMain.getTotalGemsSpent() + gems);
		PrefsKeysMain.addDetailedStat(CloudStatisticsKeys.totalGemsSpent + category, gems);
	}

	/// <summary>
	/// Reports, once, the newest milestone of total play time reached.
	/// </summary>
	public void checkAndSendTimeMilestone()
	{
		int reached = Mathf.FloorToInt(PrefsKeysMain.getTotalTimePlayed() / timeMilestoneSeconds);
		int sent = SimpleCrypt.GetInt(timeMilestoneSentKey, 0);
		if (reached > sent)
		{
			SimpleCrypt.SetInt(timeMilestoneSentKey, reached);
			AnalyticsController.sendEvent("timePlayedMilestone", "milestone", reached, "seconds", reached * timeMilestoneSeconds);
		}
	}
}
