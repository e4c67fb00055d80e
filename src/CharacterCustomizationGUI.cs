/*
 * Holds the customization screen's widgets and shows, hides or fills them one method at a time.
 * The forced-upgrade flow hides the ways out with forceBuyhideGUI, shows the gift amount and the
 * fake shop with showForceUpgradeAddMoney, then reads gold and gems back from the prefs and closes
 * the gift popup with refreshForceUpdateResources. Social results open one popup with a localized
 * message.
 */
using UnityEngine;

/// <summary>
/// The widgets of the character customization screen. CharacterCustomization decides what is shown;
/// this class shows and hides it.
/// </summary>
public class CharacterCustomizationGUI : MonoBehaviour
{
	public GameObject mainGUI;
	public GameObject photoModeGUI;
	public GameObject backButton;
	public GameObject radioButtons;
	public GameObject fakeRadioButtons;
	public GameObject characterRadioButtonHighlight;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject playButton;
	public GameObject photoButton;
	public GameObject facebookShareButton;
	public GameObject catButton;
	public GameObject buyTip;
	public TweenScale buyButtonPulse;

	public UILabel displayNameLabel;
	public GameObject price;
	public UILabel priceLabel;
	public UISprite priceIcon;
	public string goldSpriteName;
	public string gemsSpriteName;

	public GameObject inAppsPanel;
	public GameObject fakeShop;
	public UILabel goldLabel;
	public UILabel gemsLabel;
	public GameObject forceUpgradeAddMoneyPopup;
	public UILabel forceUpgradeAddMoneyLabel;

	public GameObject wouldYouLikeToBuyPopup;
	public GameObject chooseGameModePopup;
	public GameObject socialInfoPopup;
	public UILabel socialInfoLabel;
	public RewardPopup rewardPopup;

	public void changeDisplayName(string displayName)
	{
		displayNameLabel.text = displayName;
	}

	/// <summary>
	/// The icon follows the currency: setPrice(false, 25) shows "25" with the gems sprite.
	/// </summary>
	public void setPrice(bool inGold, int value)
	{
		priceLabel.text = value.ToString();
		priceIcon.spriteName = inGold ? goldSpriteName : gemsSpriteName;
	}

	public void showPrice(bool show)
	{
		price.SetActive(show);
	}

	public void showPlay(bool show)
	{
		playButton.SetActive(show);
	}

	public void showLeftArrow(bool show)
	{
		leftArrow.SetActive(show);
	}

	public void showRightArrow(bool show)
	{
		rightArrow.SetActive(show);
	}

	public void showPhotoButton(bool show)
	{
		photoButton.SetActive(show);
	}

	public void showFacebookShareButton(bool show)
	{
		facebookShareButton.SetActive(show);
	}

	public void showCatButton(bool show)
	{
		catButton.SetActive(show);
	}

	public void showBuyTip(bool show)
	{
		buyTip.SetActive(show);
	}

	/// <summary>
	/// Only the tween component is switched on or off; the button itself stays visible.
	/// </summary>
	public void showBuyButtonPulse(bool show)
	{
		buyButtonPulse.enabled = show;
	}

	public void CharacterRadioButtonActive(bool active)
	{
		characterRadioButtonHighlight.SetActive(active);
	}

	public void showFakeRadioButtons(bool show)
	{
		fakeRadioButtons.SetActive(show);
	}

	/// <summary>
	/// While a character upgrade is forced the player may only buy it: the ways out of the screen go.
	/// </summary>
	public void forceBuyhideGUI()
	{
		// Play, the arrows and the price stay as they were, so buying remains possible.
		backButton.SetActive(false);
		radioButtons.SetActive(false);
		photoButton.SetActive(false);
		facebookShareButton.SetActive(false);
	}

	public void showForceUpgradeAddMoney(int gold)
	{
		// For example, 500 gold shows as "+500".
		forceUpgradeAddMoneyLabel.text = "+" + gold;
		forceUpgradeAddMoneyPopup.SetActive(true);
		// The fake shop opens together with the gift popup.
		showFakeShop(true);
	}

	/// <summary>
	/// Shows the player's gold and gems after the forced upgrade's gift or purchase; the gift popup has done its part.
	/// </summary>
	public void refreshForceUpdateResources()
	{
		goldLabel.text = PrefsKeysMain.getGold().ToString();
		gemsLabel.text = PrefsKeysMain.getGems().ToString();
		forceUpgradeAddMoneyPopup.SetActive(false);
	}

	public void showFakeShop(bool show)
	{
		fakeShop.SetActive(show);
	}

	public void showInApps(bool show)
	{
		inAppsPanel.SetActive(show);
	}

	/// <summary>
	/// The main GUI and the photo-mode GUI are never shown together.
	/// </summary>
	public void showPhotoMode(bool show)
	{
		mainGUI.SetActive(!show);
		photoModeGUI.SetActive(show);
	}

	public void showWouldYouLikeToBuyPopup(bool show)
	{
		wouldYouLikeToBuyPopup.SetActive(show);
	}

	public void showChooseGameModePopup(bool show)
	{
		chooseGameModePopup.SetActive(show);
	}

	public void showRewardPopup(bool rewardInGold, int rewardValue)
	{
		rewardPopup.showReward(rewardInGold, rewardValue);
	}

	public void authorizationFailed()
	{
		// A failed authorization and a failed post show the same message key.
		showSocialInfoPopup("authorization failed");
	}

	public void postSuccess()
	{
		showSocialInfoPopup("purchase success");
	}

	public void postCanceled()
	{
		showSocialInfoPopup("post not send");
	}

	public void postFailed()
	{
		showSocialInfoPopup("authorization failed");
	}

	/// <summary>
	/// Only hides the popup; the label keeps its text until the next message.
	/// </summary>
	public void hideSocialInfoPopup()
	{
		socialInfoPopup.SetActive(false);
	}

	/// <summary>
	/// The text is looked up before the popup is shown, so it never appears with the previous
	/// message.
	/// </summary>
	private void showSocialInfoPopup(string key)
	{
		socialInfoLabel.text = Localization.Get(key);
		socialInfoPopup.SetActive(true);
	}
}
