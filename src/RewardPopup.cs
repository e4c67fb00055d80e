using UnityEngine;

/// <summary>
/// The popup that shows the gold or gems a share has earned.
/// </summary>
public class RewardPopup : MonoBehaviour
{
	public GameObject panel;
	public UILabel rewardLabel;
	public UISprite rewardIcon;
	public string goldSpriteName;
	public string gemsSpriteName;

	public void showReward(bool rewardInGold, int rewardValue)
	{
		rewardLabel.text = "+" + rewardValue;
		rewardIcon.spriteName = rewardInGold ? goldSpriteName : gemsSpriteName;
		panel.SetActive(true);
	}

	public void closeRewardPanel()
	{
		panel.SetActive(false);
	}
}
