/*
 * Tests the main menu controller in a menus scene built by Menu. It checks where single player and
 * multiplayer lead, how the main buttons are laid out with and without the optional ones, and the
 * rate, share, reward and settings actions. Menu writes static ConfigData switches, so the tests
 * that change them call defaults at the end, and the multiplayer tests clear the GameState flags
 * themselves. A scene change is checked through Application.loadedLevelName after one more engine
 * step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J23_MainMenu
{
	// The main menu scene with two fixed buttons; the optional ones follow ConfigData.
	internal static MainMenuController Menu(bool optionalButtons, bool skipCustomization)
	{
		// Every optional switch takes the same value, and multiplayer is always on.
		ConfigData.ACHIEVEMENTS_ENABLED = optionalButtons;
		ConfigData.EVERYPLAY_VISIBLE = optionalButtons;
		ConfigData.USE_CLOUD_LOGIN = optionalButtons;
		ConfigData.LEADERBOARDS_ENABLED = optionalButtons;
		ConfigData.MULTIPLAYER_ENABLED = true;
		ConfigData.SKIP_CUSTOMIZATION_FIRST_LAUNCH = skipCustomization;
		GameState.TutorialFromMultiplayer = false;
		MenusScene.Feedback();
		// Registers House0 as the scene of the first level, so the menu has a level to load.
		Levels.Instance.firstLevelParams = new LevelParams(PrefsKeys.LevelType.House, 0);
		LevelData first = new LevelData();
		first.levelParams = Levels.Instance.firstLevelParams;
		first.sceneName = "House0";
		Levels.Instance.levels.Add(first);

		// Created asleep so its lists and popups can be filled before activation runs its start-up
		// code; Menu(true) ends with six buttons where two were given.
		MainMenuController menu = MenusScene.Asleep<MainMenuController>("MainMenu");
		menu.mainButtons = new List<PanelAnimationInfo> { MenusScene.Add<PanelAnimationInfo>("Play"), MenusScene.Add<PanelAnimationInfo>("Settings") };
		MenusScene.Fill(menu.socialPopup);
		MenusScene.Fill(menu.rewardPopup);
		MenusScene.Fill(menu.updateController);
		menu.gameObject.SetActive(true);
		Engine.Step(0.02f);
		return menu;
	}

	/// <summary>
	/// Sets the ConfigData switches that Menu and these tests change back to true.
	/// </summary>
	static void defaults()
	{
		ConfigData.ACHIEVEMENTS_ENABLED = ConfigData.EVERYPLAY_VISIBLE = ConfigData.USE_CLOUD_LOGIN = ConfigData.LEADERBOARDS_ENABLED = true;
		ConfigData.SKIP_CUSTOMIZATION_FIRST_LAUNCH = true;
	}

	[Theory]
	[InlineData(false, false, "CatCustomization")]
	[InlineData(true, true, "CatCustomization")]
	[InlineData(true, false, "House0")]
	public void J23_SinglePlayerGoesToCustomisationOrFirstLevel(bool skipConfigured, bool house0Played, string scene)
	{
		Engine.Reset();
		// With the skip switch off, or once House0 has been played, single player goes to
		// customisation. Only with the switch on and House0 unplayed does it go straight into
		// House0.
		J24_CharacterCustomisation.house0Played(house0Played);
		// A hat is selected beforehand. It stays selected on the way to customisation, but going
		// straight into House0 clears the selection to -1.
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, 3);
		AuthenticatationPopupController auth = MenusScene.Add<AuthenticatationPopupController>("AuthPopup");
		MainMenuController menu = Menu(true, skipConfigured);
		// While the menu is shown, a reset with an invalid e-mail reports to the auth popup. After
		// goToCatCustomization the same call no longer changes that label.
		BrainCloudConnect.Instance.ResetPassword("not an email");
		Assert.Equal("invalid email", auth.statusLabel.text);

		menu.goToCatCustomization();
		auth.statusLabel.text = "";
		BrainCloudConnect.Instance.ResetPassword("not an email");
		Engine.Step(0.02f);

		Assert.Equal("", auth.statusLabel.text);
		Assert.False(GameState.MultiplayerMode);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(scene == "House0" ? -1 : 3, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, 0));
		defaults();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J23_OptionalButtonsLaidOutOrMovedAway(bool optional)
	{
		Engine.Reset();
		MainMenuController menu = Menu(optional, true);

		// With the optional buttons there are six main buttons, running from -198 at index 1 to
		// 330 at the last, and sign-in sits at local x -330. Without them only the two fixed
		// buttons remain, at -110 and 110, and sign-in is moved out to world x 1000.
		Assert.Equal(optional ? 6 : 2, menu.mainButtons.Count);
		Assert.Equal(optional ? -198f : -110f, menu.mainButtons[optional ? 1 : 0].transform.localPosition.x, 3);
		Assert.Equal(optional ? 330f : 110f, menu.mainButtons[menu.mainButtons.Count - 1].transform.localPosition.x, 3);
		Assert.Equal(optional ? -330f : 1000f, optional ? menu.signInButton.transform.localPosition.x : menu.signInButton.transform.position.x, 3);
		defaults();
	}

	[Theory]
	[InlineData(true, true, "House0")]
	[InlineData(true, false, "CatCustomization")]
	[InlineData(false, false, "CatCustomization")]
	public void J23_MultiplayerOffersTutorialOnFirstLaunch(bool firstLaunch, bool yes, string scene)
	{
		Engine.Reset();
		PrefsKeysMain.setFirstLaunch(firstLaunch);
		MainMenuController menu = Menu(true, true);

		menu.OpenMultiplayerScene();
		Engine.Step(0.02f);
		// On first launch the menu asks about the tutorial first and stays in place. Yes leads to
		// House0 with the tutorial flag set and multiplayer off; no leads to customisation in
		// multiplayer. With no first launch it goes straight to customisation in multiplayer.
		Assert.Equal(firstLaunch, menu.tutorialBeforeMultiplayerPopup.isVisible);
		if (firstLaunch)
		{
			Assert.NotEqual(scene, Application.loadedLevelName);
			if (yes)
			{
				menu.yesTutorialBeforeMultiplayerPressed();
			}
			else
			{
				menu.noTutorialBeforeMultiplayerPressed();
			}
			Engine.Step(0.02f);
		}

		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(!yes, GameState.MultiplayerMode);
		Assert.Equal(yes, GameState.TutorialFromMultiplayer);
		// These flags are static, so they are cleared before the tests that follow.
		GameState.MultiplayerMode = GameState.TutorialFromMultiplayer = false;
	}

	[Fact]
	public void J23_RateShareRewardAndSettings()
	{
		Engine.Reset();
		SocialRewardController.socialRewardData reward = new SocialRewardController.socialRewardData();
		reward.RewardInGold = true;
		reward.RewardValue = 50;
		// A share reward of 50 gold is set before the menu starts.
		SocialRewardController.shareReward = reward;
		MainMenuController menu = Menu(true, true);

		menu.showRateUs(true);
		menu.rateUsYesPressed();
		Assert.StartsWith(RaterController.androidRatingUrl, Application.lastOpenedURL);
		Assert.False(menu.rateOurGamePanelAnimation.isVisible);
		menu.shareTwitter();
		Assert.Equal(GlobalURLs.TWITTER_PAGE, Application.lastOpenedURL);

		menu.rewardPopup.showReward(true, 50);
		// After a successful post the social popup shows +50, the 50 gold is added and the reward
		// popup closes. The static share reward is cleared before the asserts.
		menu.postSuccess();
		SocialRewardController.shareReward = null;
		Assert.Equal("+50", menu.socialPopup.rewardLabel.text);
		Assert.Equal(50, PrefsKeysMain.getGold());
		Assert.False(menu.rewardPopup.panel.activeSelf);

		menu.goToSettings();
		Engine.Step(0.02f);
		Assert.Equal("Settings", Application.loadedLevelName);
	}
}
