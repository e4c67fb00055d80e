/// <summary>
/// The reward a successful share earns. A share is rewarded while the player has had fewer
/// rewarded shares than maxRewardedShares; each successful share is counted.
/// </summary>
public static class SocialRewardController
{
	public class socialRewardData
	{
		public bool RewardInGold;
		public int RewardValue;
	}

	/// <summary>
	/// What a share pays, as the game's configuration sets it; null when sharing pays nothing.
	/// </summary>
	public static socialRewardData shareReward;
	public static int maxRewardedShares = 1;

	/// <summary>
	/// The reward the next successful share would grant, or null.
	/// </summary>
	public static socialRewardData getReward()
	{
		if (shareReward == null || PrefsKeysMain.getRewardedFBShares() >= maxRewardedShares)
		{
			return null;
		}
		return shareReward;
	}

	/// <summary>
	/// Counts a successful share and grants its reward, if any; answers the reward granted or null.
	/// </summary>
	public static socialRewardData grantCurrentReward()
	{
		PrefsKeysMain.setSuccessFBShares(PrefsKeysMain.getSuccessFBShares() + 1);
		socialRewardData reward = getReward();
		if (reward != null)
		{
			PrefsKeysMain.setRewardedFBShares(PrefsKeysMain.getRewardedFBShares() + 1);
			if (reward.RewardInGold)
			{
				GameplayResources.Instance.addGold(reward.RewardValue, PrefsKeysMain.ResourcesSource.SocialReward);
			}
			else
			{
				GameplayResources.Instance.addGems(reward.RewardValue, PrefsKeysMain.ResourcesSource.SocialReward);
			}
		}
		return reward;
	}
}
