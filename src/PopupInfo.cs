using UnityEngine;

/// <summary>
/// The info popup: a text, a picture and either an "ok" or "yes"/"no" buttons. "Yes" or "ok" runs
/// the popup's callback (PopupController.infoPopupYesPressed).
/// </summary>
public class PopupInfo : MonoBehaviour
{
	public enum infoPopupCloseType { Ok, YesNo };
	public enum infoPopupPictureType { None, FirstTimeChallenge, AbortTimeChallenge, RateOurGame, NewLevelUnlocked_House_0_0_NIGHT };

	public UILabel textLabel;
	public UISprite pictureSprite;
	public GameObject okButton;
	public GameObject yesNoButtons;
	public PanelAnimationInfo panel;

	private PopupCallbackManager.popupCallbackMethod callback;
	private object[] callbackArgs;

	public void setInfoData(PopupInfoPriority data)
	{
		textLabel.text = data.Text;
		textLabel.gameObject.SetActive(!data.TitleOnly);
		pictureSprite.spriteName = data.Picture.ToString();
		pictureSprite.enabled = data.Picture != infoPopupPictureType.None;
		okButton.SetActive(data.CloseType == infoPopupCloseType.Ok);
		yesNoButtons.SetActive(data.CloseType == infoPopupCloseType.YesNo);
		callback = data.Callback;
		callbackArgs = data.Args;
	}

	public void showPopup(bool show)
	{
		panel.Animate(show, false);
	}

	/// <summary>
	/// Runs the callback of the popup shown, once.
	/// </summary>
	public void callbackIfExist()
	{
		if (callback != null)
		{
			PopupCallbackManager.popupCallbackMethod method = callback;
			callback = null;
			method(callbackArgs);
		}
	}
}
