/*
 * Tests three things: the force-update check before multiplayer, the Facebook link opener's
 * fallback to the web page, and screenshot capture. The update test lists the running version
 * among the versions forcing an update. Opening multiplayer must then show the update panel,
 * without showing the tutorial popup or loading the customisation scene. The download button must
 * open the store link for the platform and close the panel.
 */
using UnityEngine;
using Xunit;

public class J27_ForceUpdateFacebookScreenshot
{
	[Fact]
	public void J27_ListedVersionBlocksMultiplayerAndLinksToStore()
	{
		Engine.Reset();
		MainMenuController menu = J23_MainMenu.Menu(true, true);
		MultiplayerConfigData.versionsForceingUpdate = "12," + PrefsKeysMain.getCurrentVersion();

		menu.OpenMultiplayerScene();
		Engine.Step(0.02f);
		// The static list is cleared right after the step so the listed version can't reach later
		// tests.
		MultiplayerConfigData.versionsForceingUpdate = "";
		Assert.True(menu.updateController.forceUpdatePanel.isVisible);
		Assert.False(menu.tutorialBeforeMultiplayerPopup.isVisible);
		Assert.False(GameState.MultiplayerMode);
		Assert.NotEqual("CatCustomization", Application.loadedLevelName);

		menu.updateController.downloadPressed();
		Assert.Equal(GlobalURLs.getGameLinkWithPlatform(), Application.lastOpenedURL);
		Assert.False(menu.updateController.forceUpdatePanel.isVisible);
	}

	[Theory]
	[InlineData("")]
	[InlineData("12")]
	public void J27_UnlistedVersionShowsNoPopup(string versions)
	{
		Engine.Reset();
		ForceUpdateController update = MenusScene.Add<ForceUpdateController>("ForceUpdate");

		// Neither an empty list nor "12", which lacks the current version, makes the popup appear.
		Assert.False(update.showForceUpdatePopup(versions));
		Assert.False(update.forceUpdatePanel.isVisible);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void J27_FacebookPageOpensInAppOrOnWeb(bool appLeft)
	{
		Engine.Reset();
		FacebookLinkOpener opener = MenusScene.Add<FacebookLinkOpener>("Facebook");

		opener.openFacebook();
		Assert.Equal("fb://page/000000000000000", Application.lastOpenedURL);
		// A pause right after opening means the app left for the Facebook app, so the app link
		// stays. Without a pause, the 1.2 s run lets the opener switch to the web page.
		if (appLeft)
		{
			opener.OnApplicationPause(true);
		}
		Engine.Run(1.2f, 0.1f);

		Assert.Equal(appLeft ? "fb://page/000000000000000" : GlobalURLs.FACEBOOK_PAGE, Application.lastOpenedURL);
	}

	[Fact]
	public void J27_ScreenshotWrittenAndReadBack()
	{
		Engine.Reset();
		MenusScene.Feedback();
		MenusScene.Add<ScreenShotController>("ScreenShot");
		Assert.Null(ScreenShotController.Instance.getRecentScreenShot());

		ScreenShotController.Instance.captureScreenShot();
		// One frame lets the capture finish, and the texture then has the screen's width and
		// height.
		Engine.Step(0.02f);

		Texture2D shot = ScreenShotController.Instance.getRecentScreenShot();
		Assert.Equal(Screen.width, shot.width);
		Assert.Equal(Screen.height, shot.height);
	}
}
