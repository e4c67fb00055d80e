/*
 * Fills the share-result popup and animates it in or out. The caller chooses yes/no buttons or an
 * ok button. The reward label and icon appear only for a reward above 0, and rewardInGold picks
 * the gold or gem icon.
 */
using UnityEngine;

/// <summary>
/// The popup that tells how a share went, with the reward it earned.
/// </summary>
public class SocialPopupController : MonoBehaviour
{
	public PanelAnimationInfo panel;
	public UILabel textLabel;
	public UILabel rewardLabel;
	public GameObject goldIcon;
	public GameObject gemIcon;
	public GameObject yesNoButtons;
	public GameObject okButton;

	public void showPopup(string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
	{
		textLabel.text = text;
		yesNoButtons.SetActive(showYesNoButtons);
		okButton.SetActive(showOkButton);
		rewardLabel.text = reward > 0 ? "+" + reward : string.Empty;
		goldIcon.SetActive(reward > 0 && rewardInGold);
		gemIcon.SetActive(reward > 0 && !rewardInGold);
		panel.Animate(true, false);
	}

	public void hidePopup()
	{
		panel.Animate(false, false);
	}
}
