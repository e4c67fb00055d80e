/*
 * Tests the InfoFeedback overlay. start registers a GUI prefab in Resources, lets
 * InfoFeedback.init create it, and returns the instance found among its children. The tests then
 * drive the feedback, loading-bar, daily-bonus and fraud popups, the in-house ad banner and the
 * connection dialog. They also cover the daily bonus payout, the first-purchase gift and the timed
 * internet check, reading each result off the GUI or the receiver.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Receives callbacks sent by method name, and records which one arrived so a test can check which
/// name the overlay invoked.
/// </summary>
public class FeedbackReceiver : MonoBehaviour
{
	public string got;
	void online() { got = "online"; }
	void offline() { got = "offline"; }
	void closed() { got = "closed"; }
}

public class J28_FeedbackOverlay
{
	static InfoFeedbackGUI start(out InfoFeedback feedback, out FeedbackReceiver receiver)
	{
		Engine.Reset();
		// The prefab is registered before init so init can find "FeedbackGUI"; the tests check the
		// child instance, not this prefab object.
		Resources.Add("FeedbackGUI", LevelScene.Wire(LevelScene.Add<InfoFeedbackGUI>("FeedbackGUI")).gameObject);
		feedback = LevelScene.Add<InfoFeedback>("InfoFeedback");
		feedback.init();
		receiver = LevelScene.Add<FeedbackReceiver>("receiver");
		return feedback.GetComponentInChildren<InfoFeedbackGUI>();
	}

	[Fact]
	public void J28_FeedbackLoadingAdsFraudDailyBonusAndDialog()
	{
		FeedbackReceiver receiver;
		InfoFeedback fb;
		InfoFeedbackGUI g = start(out fb, out receiver);
		fb.showFeedback("Bonus", 100);
		Assert.True(g.feedbackPopup.isVisible);
		Assert.Equal("Bonus", g.feedbackTitle.text);
		Assert.Equal("+100", g.feedbackGold.text);
		// The receiver is set after the popup is shown, and hideFeedback sends it "closed".
		fb.setReceiverOnFeedbackClose(receiver.gameObject, "closed");
		fb.hideFeedback();
		Assert.Equal("closed", receiver.got);
		Assert.False(g.feedbackPopup.isVisible);

		fb.showLoadingBar(2f);
		Assert.True(g.loadingBar.isVisible);
		// Runs 2.1 s in 0.1 s steps, just past the bar's 2 s duration.
		Engine.Run(2.1f, 0.1f);
		Assert.False(g.loadingBar.isVisible);

		fb.showDailyBonus(3);
		Assert.True(g.dailyBonusPopup.isVisible);
		// Day 3 shows the base gold plus two days' worth of GOLD_PER_DAY, so day 1 adds no daily
		// increment.
		Assert.Equal("+" + (DailyBonusConfig.BASE_GOLD_REWARD + 2 * DailyBonusConfig.GOLD_PER_DAY), g.dailyBonusGold.text);
		fb.showFradulentPopup();
		Assert.True(g.fraudulentPopup.isVisible);
		fb.fraudulentPopupNoPressed();
		Assert.False(g.fraudulentPopup.isVisible);

		InHouseAdBanner banner = LevelScene.Add<InHouseAdBanner>("banner");
		banner.banner = LevelScene.Wire(new BannerAnchors());
		Texture2D ad = new Texture2D(4, 4);
		// Showing the ad through InfoFeedback reaches the banner added to the scene, which takes
		// the texture and starts its animation.
		fb.showInHouseAd_Banner(ad);
		Assert.Same(ad, banner.banner.bannerTexture.mainTexture);
		Assert.True(banner.banner.bannerAnimation.isVisible);
		banner.bannerPressed();
		Assert.Equal(GlobalURLs.getOtherGamesLinkWithPlatform(), Application.lastOpenedURL);
		Assert.False(banner.banner.bannerAnimation.isVisible);

		PanelAnimationInfo dialogPanel = LevelScene.Add<PanelAnimationInfo>("dialog");
		ConnectionDialog dialog = dialogPanel.gameObject.AddComponent<ConnectionDialog>();
		dialog.MsgLabel = LevelScene.Add<UILabel>("message");
		// The loading bar is shown first to prove that showing the dialog hides it.
		fb.showLoadingBar();
		dialog.Show("connection lost");
		Assert.True(dialogPanel.isVisible && !g.loadingBar.isVisible);
		Assert.Equal("connection lost", dialog.MsgLabel.text);
		dialog.LoadMenu();
		Engine.Step(0.1f);
		Assert.Equal(SceneManager.multiplayerGameSelect, Application.loadedLevelName);
	}

	// The daily bonus gives what its popup shows, counted as a bonus.
	[Fact]
	public void J28_DailyBonusIsGiven()
	{
		FeedbackReceiver receiver;
		InfoFeedback fb;
		start(out fb, out receiver);
		fb.showDailyBonus(4);
		// Day 4 adds 1000 to the bonus-gold total, and the gems equal the base gem reward.
		Assert.Equal(1000, SimpleCrypt.GetInt("totalGoldCollectedBonus", 0));
		Assert.Equal(DailyBonusConfig.BASE_GEMS_REWARD, GameplayResources.Instance.Gems);
	}

	// The first purchase credited brings the special offer's gift; a later one does not.
	[Fact]
	public void J28_FirstPurchaseBringsTheGiftOnce()
	{
		FeedbackReceiver receiver;
		InfoFeedback fb;
		InfoFeedbackGUI g = start(out fb, out receiver);
		g.firstInappGiftGems = 5;
		// Two credits of the same product with a 5-gem gift end at 35 gems; a gift given twice
		// would add another 5.
		for (int i = 0; i < 2; i++)
		{
			AndroidBilling.paidProducts.Add("mixed_pack_2_dog");
			InAppAndroid.consumeInventory();
		}
		Assert.Equal(35, PrefsKeysMain.getGems());
		Assert.True(g.feedbackPopup.isVisible);
	}

	// The internet check waits with the loading bar, then calls the receiver's method for the
	// connection found; offline it also tells the player.
	[Theory]
	[InlineData(true, "online")]
	[InlineData(false, "offline")]
	public void J28_InternetCheckCallsTheRightMethod(bool online, string method)
	{
		FeedbackReceiver receiver;
		InfoFeedback fb;
		InfoFeedbackGUI g = start(out fb, out receiver);
		Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		fb.checkInternetConnection(receiver.gameObject, "online", "offline", 1f);
		Assert.True(g.loadingBar.isVisible);
		// At 0.5 s the 1 s wait hasn't ended, so no method has been called yet; after 1.1 s in
		// total it has.
		Engine.Run(0.5f, 0.1f);
		Assert.Null(receiver.got);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(method, receiver.got);
		Assert.False(g.loadingBar.isVisible);
		Assert.Equal(!online, g.feedbackPopup.isVisible);
	}
}
