/*
 * Keeps the level to unlock, the level whose time challenge is suggested, and that level's gem
 * price from its level data. The two buttons later pass these to the gameflow controller.
 */
using UnityEngine;

/// <summary>
/// A locked door's popup: unlock its level with gems, or go to the time challenge that earns
/// the stars it needs.
/// </summary>
public class UnlockLevelPopup : MonoBehaviour
{
	public GameflowController gameflowController;
	public PanelAnimationInfo panel;
	public UILabel gemsLabel;
	public UILabel starsLabel;
	public UILabel levelRequiredLabel;

	private LevelParams levelToUnlock;
	private LevelParams levelRequired;
	private int gemCost;

	public void showLockedDoorPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		this.levelToUnlock = levelToUnlock;
		this.levelRequired = levelRequired;
		LevelData data = Levels.Instance.getLevelData(levelToUnlock);
		// A level without data costs 0 gems, and unlockPressed passes that 0 on.
		gemCost = data != null ? data.gems : 0;
		LevelData required = Levels.Instance.getLevelData(levelRequired);
		gemsLabel.text = gemCost.ToString();
		starsLabel.text = starsRequired.ToString();
		levelRequiredLabel.text = required != null ? required.displayName : string.Empty;
		panel.Animate(true, false);
	}

	public void hideLockedDoorPopup()
	{
		panel.Animate(false, false);
	}

	/// <summary>
	/// Uses the values stored by the last showLockedDoorPopup; before the first call they are null
	/// and 0.
	/// </summary>
	public void unlockPressed()
	{
		gameflowController.unlockLevel(gemCost, levelToUnlock);
	}

	public void timeChallengePressed()
	{
		gameflowController.getTimeChallengeForThisLevel(levelRequired);
	}
}
