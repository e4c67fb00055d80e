/*
 * Each Check method counts one kind of progress from the shared game singletons (MainCharacters,
 * StuffSingleton, Levels) or from PrefsKeysMain, then passes that count with its own step list to
 * unlockReached. unlockReached reports every step the count has reached as complete, but only once
 * GPGameServices is signed in. Nothing here remembers earlier reports, so a step is reported again
 * on every check that reaches it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unlocks the achievements whose count the player has reached: characters, hats, collars and
/// glasses bought, stars won over all levels, levels started. The achievements (id and count)
/// are set on the object as in the inspector.
/// </summary>
public class AchievementsController : MonoBehaviour
{
	[System.Serializable]
	public class AchievementStep
	{
		public string id;
		public int count;
	}

	public List<AchievementStep> characterAchievements = new List<AchievementStep>();
	public List<AchievementStep> hatAchievements = new List<AchievementStep>();
	public List<AchievementStep> collarAchievements = new List<AchievementStep>();
	public List<AchievementStep> glassesAchievements = new List<AchievementStep>();
	public List<AchievementStep> starAchievements = new List<AchievementStep>();
	public List<AchievementStep> levelStartAchievements = new List<AchievementStep>();

	private static AchievementsController instance;

	/// <summary>
	/// Uses the controller found in the scene, or creates one if there is none; DontDestroyOnLoad
	/// keeps it across scene loads. A created controller has empty step lists, so its checks unlock
	/// nothing.
	/// </summary>
	public static AchievementsController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<AchievementsController>();
				if (instance == null)
				{
					instance = new GameObject("AchievementsController").AddComponent<AchievementsController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Each step is tested on its own, so the list need not be sorted. For example, with steps at
	/// 1, 5 and 10 and a count of 5, the first two are reported and the third is not.
	/// </summary>
	private void unlockReached(List<AchievementStep> steps, int count)
	{
		foreach (AchievementStep step in steps)
		{
			if (count >= step.count)
			{
				// The delegate runs later, once sign-in is done, so it keeps its own copy of this
				// step's id.
				string id = step.id;
				GPGameServices.Instance.whenSignedIn(delegate
				{
					Social.ReportProgress(id, 100.0, delegate(bool success)
					{
						StaticHelpers.Log("Achievement " + id + ": " + success);
					});
				});
			}
		}
	}

	public void CheckCharacterAchievements()
	{
		int bought = 0;
		foreach (CharacterData character in MainCharacters.Instance.characters)
		{
			if (character.prefsParams.purchased) bought++;
		}
		unlockReached(characterAchievements, bought);
	}

	public void CheckHatAchievements()
	{
		unlockReached(hatAchievements, countPurchased(StuffSingleton.Instance.hats));
	}

	public void CheckCollarAchievements()
	{
		unlockReached(collarAchievements, countPurchased(StuffSingleton.Instance.collars));
	}

	public void CheckGlassesAchievements()
	{
		unlockReached(glassesAchievements, countPurchased(StuffSingleton.Instance.glasses));
	}

	private int countPurchased(List<StuffData> items)
	{
		int bought = 0;
		foreach (StuffData item in items)
		{
			if (item.prefsParams.purchased) bought++;
		}
		return bought;
	}

	public void CheckGeneralLevelAchievements()
	{
		int stars = 0;
		// Stars are summed over every level, for example 3 + 2 + 0 = 5 across three levels.
		foreach (LevelData level in Levels.Instance.levels)
		{
			stars += level.levelPrefs.stars;
		}
		unlockReached(starAchievements, stars);
	}

	public void UpdateWithLevelStart()
	{
		// The count comes from the levels-loaded counter kept in the prefs, not from the level
		// list.
		unlockReached(levelStartAchievements, PrefsKeysMain.getLevelsLoaded());
	}

	public void ShowAchievements()
	{
		GPGameServices.Instance.whenSignedIn(Social.ShowAchievementsUI);
	}
}
