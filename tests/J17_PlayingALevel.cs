/*
 * Drives whole level scenes through LevelScene, which builds a started level with its elements,
 * popups, flow controller and player. The tests follow a time challenge from the activator through
 * the countdown to the record popup, then check scoring into stars and rewards, pausing and
 * exiting, door unlocking, sharing callbacks, and what runs before play starts: the first-launch
 * tutorial and a start cinematic. Progress is read back through PrefsKeys and GameplayResources,
 * and scene changes through Application.loadedLevelName after a frame.
 */
using UnityEngine;
using Xunit;

public class J17_PlayingALevel
{
	[Fact]
	public void J17_TimeChallengeFromActivatorToResult()
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		Assert.True(s.el.ControllsAnimations[0].isVisible);
		// The challenge lasts two minutes, shown as "02:00" before it starts.
		Assert.Equal("02:00", s.labels.TimerLabel.text);

		// With no challenge started yet, the activator pauses the game and asks through the info
		// popup; once one has been started, it shows a tip instead, as in the next test.
		s.enter(s.activator);
		Assert.True(GameState.Instance.pausedGame);
		Assert.True(s.popups.infoPopup.panel.isVisible);
		s.popups.infoPopupYesPressed();
		// 3.5 s covers the countdown, after which the challenge runs and the activator is hidden.
		Engine.Run(3.5f, 0.1f);
		Assert.True(GameState.Instance.timeChallenge);
		Assert.False(s.activator.gameObject.activeSelf);

		PointController.Instance.addComboFinishedPoints(250, "Ladder", Color.white, false);
		// At 119 s no result is shown yet; 2 more seconds pass the 120 s end and the record popup
		// opens.
		Engine.Run(119f, 0.5f);
		Assert.False(s.popups.recordPopup.panel.isVisible);
		Engine.Run(2f, 0.5f);
		Assert.True(s.popups.recordPopup.panel.isVisible);
		Assert.Equal("250", s.popups.recordPopup.pointsLabel.text);
		Assert.Equal(250, PrefsKeys.getLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Record));
		// 250 points are worth two stars here; the theory below expects 120 to be worth one and
		// 350 three.
		Assert.Equal(2, PrefsKeys.getLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Stars));
		Assert.True(GameState.Instance.timeChallengeFinished);
	}

	// A later challenge starts from the activator's tip; the score is judged against the record
	// (150, one star): gold for each star, gems only for a new star.
	[Theory]
	[InlineData(120, 150, 1, 10, 0)]
	[InlineData(250, 250, 2, 20, 2)]
	[InlineData(350, 350, 3, 30, 5)]
	public void J17_ScoreStarsRecordAndRewards(int points, int record, int stars, int gold, int gems)
	{
		Engine.Reset();
		// One challenge is marked as started, so the activator shows the tip instead of pausing;
		// the House level starts with record 150 and one star and is marked Initialized.
		PrefsKeys.setTimeChallengesStarted(1);
		PrefsKeys.setLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Record, 150);
		PrefsKeys.setLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Stars, 1);
		PrefsKeys.setLevelKeyBool(LevelScene.House, PrefsKeys.LevelKey.Initialized, true);
		PointController.Instance.goldPerStar = 10;
		// Gold is 10 per star held (10, 20, 30). Gems go only to new stars: 250 gives star 2 and
		// gemsForNewStar[1] = 2; 350 gives stars 2 and 3, so 2 + 3 = 5; 120 adds no star.
		PointController.Instance.gemsForNewStar = new int[] { 1, 2, 3 };
		LevelScene s = new LevelScene().started();

		s.enter(s.activator);
		Assert.False(GameState.Instance.pausedGame);
		Assert.True(s.popups.tipPopup.panel.isVisible);
		// Leaving the trigger closes the tip; entering again reopens it, and tipPressed starts the
		// countdown.
		s.activator.SendMessage("OnTriggerExit", s.player.GetComponent<Collider>());
		Assert.False(s.popups.tipPopup.panel.isVisible);
		s.enter(s.activator);
		s.popups.tipPopup.tipPressed();
		Engine.Run(3.5f, 0.1f);
		PointController.Instance.addComboFinishedPoints(points, "Combo", Color.white, true);
		// 121 s is enough for the 120 s challenge to end and its results to be written.
		Engine.Run(121f, 0.5f);

		Assert.Equal(record, PrefsKeys.getLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Record));
		Assert.Equal(stars, PrefsKeys.getLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Stars));
		Assert.Equal("+" + gold, s.popups.recordPopup.goldLabel.text);
		Assert.Equal("+" + gems, s.popups.recordPopup.gemsLabel.text);
		Assert.Equal(gold, GameplayResources.Instance.Gold);
		Assert.Equal(gems, GameplayResources.Instance.Gems);
		// The new-record sign shows only when the score beats the stored 150.
		Assert.Equal(points > 150, s.popups.recordPopup.newRecordSign.activeSelf);
	}

	[Fact]
	public void J17_PauseResumeAndExitToMenu()
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		s.flow.pauseGame();
		Assert.True(s.popups.pausePopup.panel.isVisible);
		// Pausing drops timeScale to near zero and hides the controls; togglePause restores
		// timeScale to 1.
		Assert.True(Time.timeScale < 0.001f);
		Assert.False(s.el.ControllsAnimations[0].isVisible);

		s.flow.togglePause();
		Assert.False(s.popups.pausePopup.panel.isVisible);
		Assert.False(GameState.Instance.pausedGame);
		Assert.Equal(1f, Time.timeScale);

		s.flow.exitToMenu();
		// The menu scene is loaded on the next frame, not during exitToMenu itself.
		Engine.Step(0.1f);
		Assert.Equal(SceneManager.catCustomization, Application.loadedLevelName);
	}

	// Leaving a running challenge asks first; "yes" leaves and keeps its points.
	[Fact]
	public void J17_ExitDuringTimeChallengeAsksFirst()
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		// Starts the countdown directly, without the activator or its popup.
		s.flow.startTimeChallengeCount();
		Engine.Run(3.5f, 0.1f);
		PointController.Instance.addComboFinishedPoints(40, "Combo", Color.white, false);
		s.flow.pauseGame();
		s.flow.exitToMenu();
		// Exiting during a running challenge loads nothing and shows the localized abort question
		// instead.
		Engine.Run(1f, 0.1f);
		Assert.NotEqual(SceneManager.catCustomization, Application.loadedLevelName);
		Assert.True(s.popups.infoPopup.panel.isVisible);
		Assert.Equal(Localization.Get("time challenge abort"), s.popups.infoPopup.textLabel.text);

		s.popups.infoPopupYesPressed();
		Engine.Step(0.1f);
		Assert.Equal(SceneManager.catCustomization, Application.loadedLevelName);
		// The 40 points scored before leaving are added to the challenge points total.
		Assert.Equal(40, PrefsKeys.getTotalPointsTimeChallenge());
	}

	// The garden opens with two stars in the house; else its popup sells it for 10 gems, or
	// opens the shop when they are short.
	[Theory]
	[InlineData(2, 0, "Garden_2_0", false)]
	[InlineData(0, 10, "Garden_2_0", false)]
	[InlineData(0, 5, null, true)]
	public void J17_DoorsAndLevelUnlock(int houseStars, int gems, string scene, bool shop)
	{
		// Cases: two House stars open the garden for free; with no stars, 10 gems buy it and the
		// gems drop to 0; with 5 gems the shop opens, the scene stays and the gems are kept.
		Engine.Reset();
		PrefsKeys.setLevelKeyInt(LevelScene.House, PrefsKeys.LevelKey.Stars, houseStars);
		PrefsKeys.setLevelKeyBool(LevelScene.House, PrefsKeys.LevelKey.Initialized, true);
		PrefsKeysMain.setGems(gems);
		LevelScene s = new LevelScene().started();
		string before = Application.loadedLevelName;

		s.enter(s.gardenDoor);
		Assert.True(s.el.DoorInteractionAnimation.isVisible);
		s.flow.openDoors();
		Assert.Equal(houseStars < 2, s.popups.unlockLevelPopup.panel.isVisible);
		if (houseStars < 2)
		{
			// The popup's stars label shows 2, the number of stars required.
			Assert.Equal("2", s.popups.unlockLevelPopup.starsLabel.text);
			s.popups.unlockLevelPopup.unlockPressed();
		}
		Engine.Step(0.1f);
		Assert.Equal(scene == null ? before : scene, Application.loadedLevelName);
		Assert.Equal(shop, s.el.InappPanelAnimation.isVisible);
		Assert.Equal(houseStars == 0 && !shop ? 0 : gems, PrefsKeysMain.getGems());
	}

	[Theory]
	[InlineData("authorizationFailed", "authorization failed")]
	[InlineData("postCanceled", "post not send")]
	[InlineData("postFailed", "post not send")]
	public void J17_SharingCallbacksShowSocialPopup(string callback, string text)
	{
		Engine.Reset();
		LevelScene s = new LevelScene().started();
		// Each callback shows the social popup with its own localized text; the two post failures
		// share one text.
		s.flow.SendMessage(callback);
		Assert.True(s.popups.socialPopup.panel.isVisible);
		Assert.Equal(Localization.Get(text), s.popups.socialPopup.textLabel.text);
	}

	// A share's reward is paid through the level's resources and counted as a social reward.
	[Fact]
	public void J17_ShareRewardCanBeSpentInTheLevel()
	{
		Engine.Reset();
		PrefsKeysMain.setGems(5);
		// The reward is static, so it is set before the level starts and cleared to null after
		// postSuccess.
		SocialRewardController.shareReward = new SocialRewardController.socialRewardData();
		SocialRewardController.shareReward.RewardValue = 10;
		LevelScene s = new LevelScene().started();
		s.flow.postSuccess();
		SocialRewardController.shareReward = null;
		// 5 stored gems plus the reward of 10 gives 15, and the social-reward counter records the
		// 10.
		Assert.Equal(15, GameplayResources.Instance.Gems);
		Assert.Equal(10, SimpleCrypt.GetInt("totalGemsCollectedSocialReward", 0));
	}

	// On the first launch the tutorial's tips run (doors shut, no challenge) before the game
	// starts; a level's start cinematic runs before it too.
	[Fact]
	public void J17_FirstLaunchTutorialThenGameStarts()
	{
		Engine.Reset();
		LevelScene s = new LevelScene();
		PrefsKeysMain.setFirstLaunch(true);
		// The tutorial is added before started(), so it takes over the level start.
		LevelScene.Add<TutorialSingleton>("tutorial").steps = new string[] { "move", "jump" };
		s.started();
		Assert.False(s.gardenDoor.enabled);
		Assert.Equal("move", s.popups.tipPopup.tipLabel.text);
		// During the tutorial, entering the activator opens no info popup.
		s.enter(s.activator);
		Assert.False(s.popups.infoPopup.panel.isVisible);
		s.popups.tipPopup.tipPressed();
		Assert.Equal("jump", s.popups.tipPopup.tipLabel.text);
		s.popups.tipPopup.tipPressed();
		// After the last tip the tutorial object is gone, the first-launch flag is cleared and the
		// controls are shown.
		Engine.Run(0.5f, 0.1f);
		Assert.Null(TutorialSingleton.Instance);
		Assert.False(PrefsKeysMain.getFirstLaunch());
		Assert.True(s.el.ControllsAnimations[0].isVisible);
	}

	[Fact]
	public void J17_StartCinematicRunsBeforeTheGame()
	{
		Engine.Reset();
		LevelScene s = new LevelScene();
		WellFired.USSequencer intro = LevelScene.Add<WellFired.USSequencer>("intro");
		intro.Duration = 5f;
		// The intro is made the flow's active interaction, so started() plays it before showing
		// the controls.
		s.flow.interController.activeInteraction = intro.gameObject.AddComponent<Interaction>();
		s.flow.interController.activeInteraction.sequence = intro;
		s.started();
		Assert.True(GameState.Instance.cinematicAcive);
		Assert.False(s.el.ControllsAnimations[0].isVisible);
		Engine.Run(3f, 0.1f);
		Assert.False(GameState.Instance.cinematicAcive);
		Assert.True(s.el.ControllsAnimations[0].isVisible);
	}
}
