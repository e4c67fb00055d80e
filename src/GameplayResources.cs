using UnityEngine;

/// <summary>
/// The player's gold and gems during a level, saved to prefs and shown on the level's labels with each change.
/// </summary>
public class GameplayResources : MonoBehaviour
{
	private int gold;
	private int gems;

	private static GameplayResources instance;

	public static GameplayResources Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<GameplayResources>();
				if (instance == null)
				{
					instance = new GameObject("GameplayResources").AddComponent<GameplayResources>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public int Gold
	{
		get { return gold; }
	}

	public int Gems
	{
		get { return gems; }
	}

	void Awake()
	{
		LoadFromPrefs();
	}

	public void LoadFromPrefs()
	{
		gold = PrefsKeysMain.getGold();
		gems = PrefsKeysMain.getGems();
	}

	public void addGold(int amount, PrefsKeysMain.ResourcesSource source)
	{
		addResources(amount, 0, false, true, source);
	}

	public void addGems(int amount, PrefsKeysMain.ResourcesSource source)
	{
		addGems(amount, false, source);
	}

	public void addGems(int amount, bool bought, PrefsKeysMain.ResourcesSource source)
	{
		addResources(0, amount, bought, true, source);
	}

	/// <summary>
	/// Adds a reward's gold and gems; gains count as bought or collected only when countStats is set.
	/// </summary>
	public void addReward(RewardData reward, PrefsKeysMain.ResourcesSource source, bool bought, bool countStats)
	{
		addResources(reward.gold, reward.gems, bought, countStats, source);
	}

	private void addResources(int addedGold, int addedGems, bool bought, bool countStats, PrefsKeysMain.ResourcesSource source)
	{
		PrefsKeysMain.setGold(PrefsKeysMain.getGold() + addedGold);
		PrefsKeysMain.setGems(PrefsKeysMain.getGems() + addedGems);
		LoadFromPrefs();
		// A spending (negative amount) is counted where it is spent, not here.
		addedGold = Mathf.Max(0, addedGold);
		addedGems = Mathf.Max(0, addedGems);
		LabelController labels = FindObjectOfType<LabelController>();
		if (labels != null)
		{
			labels.updateGold(gold, addedGold);
			labels.updateGems(gems, addedGems);
		}
		if (!countStats)
		{
			return;
		}
		if (bought)
		{
			PrefsKeysMain.setTotalGoldBought(PrefsKeysMain.getTotalGoldBought() + addedGold);
			PrefsKeysMain.setTotalGemsBought(PrefsKeysMain.getTotalGemsBought() + addedGems);
		}
		else
		{
			PrefsKeysMain.setTotalGoldCollected(PrefsKeysMain.getTotalGoldCollected() + addedGold);
			PrefsKeysMain.setTotalGemsCollected(PrefsKeysMain.getTotalGemsCollected() + addedGems);
			PrefsKeysMain.addDetailedStat(CloudStatisticsKeys.totalGoldCollected + source, addedGold);
			PrefsKeysMain.addDetailedStat(CloudStatisticsKeys.totalGemsCollected + source, addedGems);
		}
	}
}
