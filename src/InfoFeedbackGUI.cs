/*
 * Fills the overlay's panels and shows or hides them, each through the panel's
 * PanelAnimationInfo.Animate. Two methods also pay out: showDailyBonus adds the day's gold and
 * gems as a Bonus, and addFirstInappGift adds the configured gift, closes the special offer and
 * shows the gift as feedback. The special offer's start time is kept through SimpleCrypt under
 * specialOfferStartKey and is written only on the first press.
 */
using UnityEngine;

/// <summary>
/// The overlay that InfoFeedback drives over every scene: feedback popup, loading bar, fraud
/// popup, in-house ads, daily bonus and the first-purchase special offer.
/// </summary>
public class InfoFeedbackGUI : MonoBehaviour
{
	public PanelAnimationInfo feedbackPopup;
	public UILabel feedbackTitle;
	public UILabel feedbackGold;
	public UILabel feedbackGems;
	public PanelAnimationInfo loadingBar;
	public PanelAnimationInfo fraudulentPopup;
	public PanelAnimationInfo interstitialPopup;
	public UITexture interstitialTexture;
	public PanelAnimationInfo dailyBonusPopup;
	public UILabel dailyBonusDay;
	public UILabel dailyBonusGold;
	public UILabel dailyBonusGems;
	public PanelAnimationInfo specialOfferPopup;
	public int firstInappGiftGold;
	public int firstInappGiftGems;

	private static string specialOfferStartKey = "specialOfferStart";

	public void showFeedback(string title, int goldValue, int gemValue)
	{
		feedbackTitle.text = title;
		// A zero or negative amount leaves its label empty instead of showing +0.
		feedbackGold.text = goldValue > 0 ? "+" + goldValue : string.Empty;
		feedbackGems.text = gemValue > 0 ? "+" + gemValue : string.Empty;
		feedbackPopup.Animate(true, false);
	}

	public void hideFeedbackPopup()
	{
		feedbackPopup.Animate(false, false);
	}

	public void showLoadingBar()
	{
		loadingBar.Animate(true, false);
	}

	public void hideFeedbackLoading()
	{
		loadingBar.Animate(false, false);
	}

	public void showFradulentPopup()
	{
		fraudulentPopup.Animate(true, false);
	}

	public void hideFraudulentPopup()
	{
		fraudulentPopup.Animate(false, false);
	}

	public void showInHouseAd_Interstitial(Texture banner)
	{
		interstitialTexture.mainTexture = banner;
		interstitialPopup.Animate(true, false);
	}

	public void hideInHouseAd_Interstitial()
	{
		interstitialPopup.Animate(false, false);
	}

	public void showInHouseAd_Banner(Texture banner)
	{
		// The banner belongs to the current scene's InHouseAdBanner, not to this overlay.
		BannerAnchors anchors = InHouseAdBanner.instance.getBanner();
		anchors.bannerTexture.mainTexture = banner;
		anchors.bannerAnimation.Animate(true, false);
	}

	public void hideInHouseAd_Banner()
	{
		// Skipped when the scene has no InHouseAdBanner.
		if (InHouseAdBanner.instance != null)
		{
			InHouseAdBanner.instance.getBanner().bannerAnimation.Animate(false, false);
		}
	}

	/// <summary>
	/// The in-house ad promotes the maker's other games: a press opens their store page.
	/// </summary>
	public void inHouseAdBannerPressed()
	{
		hideInHouseAd_Banner();
		Application.OpenURL(GlobalURLs.getOtherGamesLinkWithPlatform());
	}

	public void showDailyBonus(int day)
	{
		dailyBonusDay.text = day.ToString();
		// Gold grows by GOLD_PER_DAY for each day after the first: with a base of 100 and 50 per
		// day, day 3 gives 100 + 50 * 2 = 200, while gems stay at the base amount.
		int gold = DailyBonusConfig.BASE_GOLD_REWARD + DailyBonusConfig.GOLD_PER_DAY * (day - 1);
		dailyBonusGold.text = "+" + gold;
		dailyBonusGems.text = "+" + DailyBonusConfig.BASE_GEMS_REWARD;
		dailyBonusPopup.Animate(true, false);
		// The popup only shows the reward; these two calls are what add it.
		GameplayResources.Instance.addGold(gold, PrefsKeysMain.ResourcesSource.Bonus);
		GameplayResources.Instance.addGems(DailyBonusConfig.BASE_GEMS_REWARD, false, PrefsKeysMain.ResourcesSource.Bonus);
	}

	/// <summary>
	/// The special offer is a gift with the first purchase, so it is offered until one is made.
	/// </summary>
	public bool canShowSpecialOfferButton()
	{
		return PrefsKeysMain.getInapsBought() == 0;
	}

	public void specialOfferButtonPressed()
	{
		// Only the first press records the start, so reopening the offer does not restart its day
		// count.
		if (!SimpleCrypt.HasKey(specialOfferStartKey))
		{
			SimpleCrypt.SetLong(specialOfferStartKey, System.DateTime.UtcNow.Ticks);
		}
		specialOfferPopup.Animate(true, false);
	}

	public bool isSpecialOfferVisible()
	{
		return specialOfferPopup.isVisible;
	}

	/// <summary>
	/// Whole days since the special offer was first opened.
	/// </summary>
	public string getDayPassed()
	{
		// With no start stored yet it defaults to now, which gives 0; a start 36 hours ago gives
		// 1.5 days, cast down to 1.
		long start = SimpleCrypt.GetLong(specialOfferStartKey, System.DateTime.UtcNow.Ticks);
		return ((int)(System.DateTime.UtcNow - new System.DateTime(start)).TotalDays).ToString();
	}

	public void addFirstInappGift()
	{
		GameplayResources.Instance.addGold(firstInappGiftGold, PrefsKeysMain.ResourcesSource.Bonus);
		GameplayResources.Instance.addGems(firstInappGiftGems, false, PrefsKeysMain.ResourcesSource.Bonus);
		// Closes the offer popup, since the gift it promised is now given.
		specialOfferPopup.Animate(false, false);
		showFeedback(Localization.Get("first inapp gift"), firstInappGiftGold, firstInappGiftGems);
	}
}
