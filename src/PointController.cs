using UnityEngine;

/// <summary>
/// Counts the level's points, shows them and the combos that score them, and keeps the running
/// time challenge's data.
/// </summary>
public class PointController : MonoBehaviour
{
	private static PointController instance;

	public GameGUIController guiController;
	public int goldPerStar;
	public int[] gemsForNewStar = new int[3];

	private int points;
	private TimeChallengeData activeTimeChallengeData;

	public static PointController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(PointController)) as PointController;
				if (instance == null)
				{
					instance = new GameObject("PointController").AddComponent<PointController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public int Points
	{
		get
		{
			return points;
		}
	}

	void OnLevelWasLoaded(int level)
	{
		points = 0;
		activeTimeChallengeData = null;
		guiController = null;
	}

	private GameGUIController gui()
	{
		if (guiController == null)
		{
			guiController = FindObjectOfType(typeof(GameGUIController)) as GameGUIController;
		}
		return guiController;
	}

	/// <summary>
	/// Adds a finished combo's points: its text on the medium (or big) label, the points on the small one.
	/// </summary>
	public void addComboFinishedPoints(int pts, string text, Color color, bool bigLabel)
	{
		points += pts;
		if (gui() == null)
		{
			return;
		}
		guiController.updatePoints(points);
		LabelController labels = guiController.elements.labelController;
		labels.updateSmallLabel("+" + pts, color);
		if (bigLabel)
		{
			labels.updateBigLabel(text, color);
		}
		else
		{
			labels.updateMediumLabel(text, color);
		}
	}

	/// <summary>
	/// A time challenge starts: points from zero, against the level's record and stars so far.
	/// </summary>
	public void createActiveTimeChallengeData()
	{
		points = 0;
		if (gui() != null)
		{
			guiController.updatePoints(0);
		}
		LevelPrefs prefs = Levels.Instance.getActiveLevelData().levelPrefs;
		activeTimeChallengeData = new TimeChallengeData(prefs.record, prefs.stars);
	}

	public TimeChallengeData saveAndGetTimeChallengeFinishedData()
	{
		LevelData level = Levels.Instance.getActiveLevelData();
		TimeChallengeData data = activeTimeChallengeData;
		if (data == null)
		{
			data = new TimeChallengeData(level.levelPrefs.record, level.levelPrefs.stars);
		}
		data.finish(points, new int[] { level.pointsOneStar, level.pointsTwoStar, level.pointsThreeStar }, goldPerStar, gemsForNewStar);
		activeTimeChallengeData = null;
		return data;
	}

	/// <summary>
	/// A time challenge left before its end still counts its points.
	/// </summary>
	public void saveTimeChallengePoints()
	{
		PrefsKeys.addTotalPointsTimeChallenge(points);
		activeTimeChallengeData = null;
	}
}
