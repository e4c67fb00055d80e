using UnityEngine;

/// <summary>
/// A tip over the game. Its button (the time challenge's start button, or "ok") runs the tip's
/// callback; a tip without a button fades after its duration.
/// </summary>
public class TipPopup : MonoBehaviour
{
	public PanelAnimationInfo panel;
	public UILabel tipLabel;
	public GameObject okButton;
	public GameObject timeChallengeButton;

	private PopupCallbackManager.popupCallbackMethod callback;
	private object[] callbackArgs;

	public void showTimeChallengeTip(bool closeWithOk, string text, PopupCallbackManager.popupCallbackMethod callbackMethod, object[] args)
	{
		show(text, callbackMethod, args);
		okButton.SetActive(closeWithOk);
		timeChallengeButton.SetActive(true);
	}

	public void showTip(bool closeWithOk, string text, float autoFadeDuration, PopupCallbackManager.popupCallbackMethod callbackMethod, object[] args)
	{
		show(text, callbackMethod, args);
		okButton.SetActive(closeWithOk);
		timeChallengeButton.SetActive(false);
		if (autoFadeDuration > 0f)
		{
			Invoke("hideTip", autoFadeDuration);
		}
	}

	private void show(string text, PopupCallbackManager.popupCallbackMethod callbackMethod, object[] args)
	{
		CancelInvoke("hideTip");
		tipLabel.text = text;
		callback = callbackMethod;
		callbackArgs = args;
		panel.Animate(true, false);
	}

	public void hideTip()
	{
		CancelInvoke("hideTip");
		callback = null;
		panel.Animate(false, false);
	}

	/// <summary>
	/// The tip's button: hides the tip and runs its callback.
	/// </summary>
	public void tipPressed()
	{
		PopupCallbackManager.popupCallbackMethod method = callback;
		object[] args = callbackArgs;
		hideTip();
		if (method != null)
		{
			method(args);
		}
	}
}
