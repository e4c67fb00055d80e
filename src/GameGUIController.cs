/*
 * Forwards each call either to the label or popup controller held in elements, or to the panel
 * animations held there, so level code talks to one component instead of the individual widgets.
 * Beyond elements and replayer it keeps no state. The replayer goes along when the record popup
 * shows, and the pause popup learns from EveryplayController whether a finished recording exists.
 * Only the joystick is checked for null, so every other element it uses must be assigned.
 */
using UnityEngine;

/// <summary>
/// The level's GUI: drives the HUD panels, the joystick, the labels (LabelController), the popups
/// (PopupController) and the loading screen that GUIElements holds.
/// </summary>
public class GameGUIController : MonoBehaviour
{
	public GUIElements elements;
	public EveryplayReplayer replayer;

	private void animate(PanelAnimationInfo[] panels, bool show)
	{
		for (int i = 0; i < panels.Length; i++)
		{
			// An empty array animates nothing, while a null array throws.
			panels[i].Animate(show, false);
		}
	}

	/// <summary>
	/// Shows or hides the controls (and joystick), the timer, the interaction button and the
	/// points, resources and pause button.
	/// </summary>
	public void showHud(bool controls, bool timer, bool interaction, bool points)
	{
		animate(elements.ControllsAnimations, controls);
		if (elements.joyStick != null)
		{
			// fade gets the negation of controls, so hiding the controls passes true.
			elements.joyStick.fade(!controls);
		}
		animate(elements.TimerAnimation, timer);
		// Interaction is a single panel rather than an array, so Animate is called on it directly.
		elements.InteractionAnimation.Animate(interaction, false);
		// The points flag drives these three groups, so through this method they can only be shown
		// or hidden together.
		animate(elements.PointsAnimation, points);
		animate(elements.ResourceAnimation, points);
		animate(elements.PauseAnimation, points);
	}

	public void hideHud()
	{
		showHud(false, false, false, false);
	}

	public void hideMainLoading()
	{
		// from and to are set on every call, so the tween runs from 1 to 0 whatever it held
		// before. ResetToBeginning then returns it to from before PlayForward starts.
		elements.loadingAnimationTween.from = 1f;
		elements.loadingAnimationTween.to = 0f;
		elements.loadingAnimationTween.ResetToBeginning();
		elements.loadingAnimationTween.PlayForward();
	}

	public void setResources(int gold, int gems)
	{
		elements.labelController.setResources(gold, gems);
	}

	public void updatePoints(int points)
	{
		elements.labelController.updatePoints(points);
	}

	public void updateTimer(string time, Color color)
	{
		elements.labelController.updateTimer(time, color);
	}

	public void showCountDown(string text)
	{
		elements.labelController.showCounter(text);
	}

	public void hideBigLabel()
	{
		elements.labelController.fadeBigLabelOut();
	}

	public void showDoorInteractionButton(bool show)
	{
		elements.DoorInteractionAnimation.Animate(show, false);
	}

	public void showUnlockLevelPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		elements.popupController.showUnlockLevelPopup(levelToUnlock, levelRequired, starsRequired);
	}

	public void hideDoorInteractionPopup()
	{
		elements.popupController.hideUnlockLevelPopup();
	}

	public void showInappPanel(bool show)
	{
		elements.InappPanelAnimation.Animate(show, false);
	}

	public bool isShopVissible()
	{
		return elements.InappPanelAnimation.isVisible;
	}

	public void setInfoData(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority,
	                        bool titleOnly, PopupCallbackManager.popupCallbackMethod callbackMethod, params object[] args)
	{
		elements.popupController.setInfoData(closeType, text, picture, priority, titleOnly, callbackMethod, args);
	}

	public void showInfoPopup(bool show)
	{
		elements.popupController.showInfoPopup(show);
	}

	public bool showPopupInQueue()
	{
		return elements.popupController.showPopupInQueue();
	}

	public void showPausePopup(bool show)
	{
		// The finished-recording flag is read at the moment the pause popup opens, not stored
		// here.
		elements.popupController.showPause(show, EveryplayController.Instance.getRecordingFinished());
	}

	public void setRecordData(int points, int oneStar, int twoStars, int threeStars, int gold, int gems1, int gems2, int gems3,
	                          int previousRecord, int previousStars, bool isNewRecord, bool showRewardPopup, bool rewardInGold, int rewardValue)
	{
		elements.popupController.setRecordData(points, oneStar, twoStars, threeStars, gold, gems1, gems2, gems3,
		                                       previousRecord, previousStars, isNewRecord, showRewardPopup, rewardInGold, rewardValue);
	}

	public void showRecord(bool show)
	{
		// Passes on the replayer assigned to this component, the same one the pause path does not
		// use.
		elements.popupController.showRecord(show, replayer);
	}

	public void hideRewardPopup()
	{
		elements.popupController.hideRewardPopup();
	}

	public void showTip(bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration,
	                    PopupCallbackManager.popupCallbackMethod callbackMethod, params object[] args)
	{
		elements.popupController.showTip(isTimeChallenge, closeWithOk, text, autoFadeDuration, callbackMethod, args);
	}

	public void hideTip()
	{
		elements.popupController.hideTipPopup();
	}

	/// <summary>
	/// When the caller omits them, reward is 0 and rewardInGold is true, and both are forwarded as
	/// they are.
	/// </summary>
	public void showSocialPopup(string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
	{
		elements.popupController.showSocialPopup(text, showYesNoButtons, showOkButton, reward, rewardInGold);
	}

	public void hideSocialPopup()
	{
		elements.popupController.hideSocialPopup();
	}

	public bool isSocialPopupVisible()
	{
		return elements.popupController.isSocialPopupVisible();
	}

	public void showUpgradeCharacterPopup()
	{
		elements.popupController.showUpgradeCharacterPopup();
	}
}
