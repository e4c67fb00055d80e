/*
 * Runs one gameplay level: staged startup, pausing and resuming, the timed score challenge with
 * its countdown, and moving to other levels or menus. Start resets global time and audio and
 * configures doors, activators and the HUD, then schedules actualSceneInitialized, which either
 * holds the game paused for an upgrade popup or starts a cinematic or actualGameStart. Entering an
 * activator leads to startTimeChallengeCount, the Countdown coroutine, startTimeChallenge and the
 * repeating countTime tick, which ends in endTimeChallenge. Pausing is a near-zero Time.timeScale
 * plus GameState.Instance.pausedGame, and pauseTime and actualGameResume keep the two in step. The
 * class also receives sharing results through SocialControllerInterface once Start registers it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameflowController : GameflowControllersBase, SocialControllerInterface
{
	/// <summary>
	/// Seconds left in the running challenge; set to TIME_CHALLENGE_DURATION and lowered by one on
	/// each countTime tick.
	/// </summary>
	private float currentTime;
	/// <summary>
	/// Number still to show in the pre-challenge countdown; set to TIME_CHALLENGE_COUNTDOWN_CNT and
	/// lowered once per Countdown pass.
	/// </summary>
	private int currentCountdown;
	public ObjectInitializer initializer;
	public MovementController moveController;
	public GameObject playerObject;
	public NPCController npcController;
	public GameGUIController guiController;
	public InteractionController interController;
	/// <summary>
	/// Trigger zones that offer a challenge; deactivated while one runs or counts down, and
	/// reactivated after the result screen is dismissed.
	/// </summary>
	public TimeChallengeActivator[] timeChallengeActivators;
	public DoorController doorController;
	public GameplayResources resourcesController;
	private float startTime;
	public MusicPlayer musicPlayer;
	/// <summary>
	/// True while the rating prompt opened by endTimeChallenge is pending; resumeGame clears it and
	/// records the prompt with RaterController.saveRaterDisplayed(false).
	/// </summary>
	private bool ratemeAvailable;

	/// <summary>
	/// Shown as the last countdown step; the two popup texts below are replaced with localized
	/// strings in Start, so the literals here only apply before Start runs.
	/// </summary>
	private string TIME_CHALLENGE_START_STRING = "GO!";
	private string TIME_CHALLENGE_POPUP_TEXT = " Score as many points as possible in 2 minutes";
	private string TIME_CHALLENGE_POPUP_TEXT_SHORT = "Start Time Challenge?";

	/// <summary>
	/// Challenge length in seconds: 120 is displayed as "02:00" by formatTime.
	/// </summary>
	private static float TIME_CHALLENGE_DURATION = 120f;
	/// <summary>
	/// Countdown start value: with 3 the player sees 3, 2, 1 and then the start label.
	/// </summary>
	private static int TIME_CHALLENGE_COUNTDOWN_CNT = 3;

	private float timeToInitializeGame = 1f;
	private float timeToStartGameForCoroutine = 1f;

	/// <summary>
	/// Cached from PrefsKeysMain in Start; gates the tutorial path in Start, actualGameStart and
	/// timeChallengeActivatorEntered. actualGameStart clears the stored pref on the normal path,
	/// but this field keeps its value for the scene.
	/// </summary>
	private bool isFirstLaunch = false;

	public delegate void OnLevelSet();
	/// <summary>
	/// Raised once, at the end of Start, after doors, resources, activators and the HUD are set up,
	/// so subscribers see the level fully configured.
	/// </summary>
	public event OnLevelSet onLevelSet;

	/// <summary>
	/// Unity entry point; the order matters because later steps read state set by earlier ones,
	/// such as GameState.StartState before the activator branch reads timeChallenge.
	/// </summary>
	void Start()
	{
		// Time.timeScale is global, so a near-zero value left by a pause in the previous scene
		// would otherwise freeze this one.
		Time.timeScale = 1f;

		ratemeAvailable = false;

		// Undo any audio mute or pause that an earlier screen may have left on the global
		// listener.
		AudioListener.volume = 1f;
		AudioListener.pause = false;

		timeToInitializeGame = 1f;

		// On first launch the tutorial drives progress: doors are disabled and a Garden level is
		// passed to enableDoors; otherwise all doors open and the tutorial is turned off.
		isFirstLaunch = PrefsKeysMain.getFirstLaunch();

		if (isFirstLaunch)
		{
			if (TutorialSingleton.Instance != null)
			{
				TutorialSingleton.Instance.setGameFlowController(this);
			}
			doorController.setMapDoorsEnabled(false);
			doorController.enableDoors(false, new LevelParams(PrefsKeys.LevelType.Garden, 0, 0));
		}
		else
		{
			doorController.setMapDoorsEnabled(true);
			doorController.enableDoors(true, null);

			if (TutorialSingleton.Instance != null)
			{
				TutorialSingleton.Instance.disableTutorial();
			}
		}

		LevelStatsManager.Instance.startLevelStats();

		// Replaces the English defaults of the popup fields with localized text before any
		// activator can show them.
		TIME_CHALLENGE_POPUP_TEXT = Localization.Get("time challenge description");
		TIME_CHALLENGE_POPUP_TEXT_SHORT = Localization.Get("start time challenge");

		// Seeds GameState with whether this level was loaded to run a challenge straight away; the
		// activator branch below and actualGameStart both depend on it.
		GameState.Instance.StartState(PrefsKeys.getTimeChallengeActiv());

		initializer.initializeScene(this);

		timeToStartGameForCoroutine = 1f;
		timeToInitializeGame = 1f;

		// Schedules actualSceneInitialized after a delay given by QualityController, storing the
		// delay in timeToInitializeGame.
		invokeInitializationSaved(QualityController.Instance.getTimeToLaunchGame());

		moveController.endMove(Vector2.zero);

		// Resources must be loaded from prefs before their gold and gem counts are pushed into the
		// HUD.
		GameplayResources.Instance.LoadFromPrefs();
		guiController.setResources(GameplayResources.Instance.Gold, GameplayResources.Instance.Gems);

		// Outside a challenge each activator is armed to call back into this controller; when the
		// level opens already in challenge mode they are switched off so they cannot prompt again.
		if (timeChallengeActivators.Length > 0)
		{
			if (!GameState.Instance.timeChallenge)
			{
				for (int i = 0; i < timeChallengeActivators.Length; i++)
				{
					timeChallengeActivators[i].activate(this);
				}
			}
			else
			{
				for (int i = 0; i < timeChallengeActivators.Length; i++)
				{
					timeChallengeActivators[i].desactivate();
				}
			}
		}
		// The HUD stays hidden until actualGameStart shows it, once loading and any cinematic are
		// done.
		guiController.hideHud();

		EveryplayController.Instance.setReplayer(guiController.replayer);
		// Registers this object to receive the sharing results handled by authorizationFailed,
		// postSuccess, postCanceled and postFailed.
		SocialControllerPro.Instance.setReceiver(this);

		// One-shot flag: cleared right away so the analytics event is reported for a single level
		// opening only.
		if (PrefsKeys.getBoughtNotPlayed(false))
		{
			PrefsKeys.setBoughtNotPlayed(false);
			AnalyticsTutorials.timeToUpgradeLevelOpenedAfter(1, MainCharacters.Instance.characters[PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0)].displayName, Levels.Instance.getActiveLevel());
		}

		if (onLevelSet != null)
		{
			onLevelSet();
		}
	}

	/// <summary>
	/// Hands the spawned player to the subsystems that track it; movement is always updated, while
	/// interaction and NPC controllers are optional and skipped when unassigned.
	/// </summary>
	public void setPlayerObject(GameObject go)
	{
		playerObject = go;
		moveController.setPlayerObject(playerObject);
		if (interController != null)
		{
			interController.setPlayer(playerObject);
		}
		if (npcController != null)
		{
			npcController.setPlayerObject(playerObject.transform);
		}
	}

	/// <summary>
	/// InvokeRepeating runs on scaled time, so the near-zero timeScale used for pauses also stops
	/// the challenge clock.
	/// </summary>
	public void startTimer()
	{
		InvokeRepeating("countTime", 1f, 1f);
	}

	/// <summary>
	/// One challenge second: lowers currentTime by one, updates the timer's text and colour, and
	/// ends the challenge when it reaches zero.
	/// </summary>
	private void countTime()
	{
		currentTime--;

		// Under ten seconds the timer blinks: odd values are red and even ones white, and from 3
		// downward it stays red. Trace: 9 red, 8 white, 5 red, 4 white, 3 red.
		if (currentTime < 10)
		{
			guiController.updateTimer(formatTime(currentTime), ((currentTime % 2 == 1) || currentTime < 4) ? Color.red : Color.white);

			// The clock sound plays on 3, 2 and 1 but not on 0, which plays the end sound instead.
			if (currentTime <= 3 && currentTime > 0)
			{
				SoundManager.PlaySFX("clock_loop", false, 0f, float.MaxValue, float.MaxValue, new Vector3(), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
			}
		}
		else
		{
			guiController.updateTimer(formatTime(currentTime), Color.white);
		}

		// Uses <= so an overshoot below zero still ends the challenge.
		if (currentTime <= 0)
		{
			SoundManager.PlaySFX("gentle_end", false, 0f, float.MaxValue, float.MaxValue, new Vector3(), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
			TimeOver();
		}
	}

	/// <summary>
	/// Formats seconds as mm:ss; for 75 it gives mins 1 and secs 15, so "01:15". Any fraction is
	/// dropped by the int cast.
	/// </summary>
	private static string formatTime(float time)
	{
		int mins = ((int)time) / 60;
		time = time % 60;
		int secs = (int)time;
		return mins.ToString("00") + ":" + secs.ToString("00");
	}

	public void TimeOver()
	{
		endTimeChallenge();
	}

	/// <summary>
	/// Settles a finished challenge: stops the clock, reopens doors, saves and reports the score,
	/// stars and record, grants gems, gold and level rewards, then pauses on the result screen.
	/// Finish-line effects run at most once per challenge because timeChallenge is cleared here.
	/// </summary>
	public void endTimeChallenge()
	{
		// Cancelling first stops countTime from firing again while the result screen is built.
		CancelInvoke("countTime");

		doorController.setMapDoorsEnabled(true);
		doorController.enableDoors(true, null);

		// Everything below reads this snapshot of the finished run, which holds score, stars,
		// previous stars, previous record and earned gems and gold.
		TimeChallengeData finishedTCData = PointController.Instance.saveAndGetTimeChallengeFinishedData();

		// Rewards are computed against the stored record before it is overwritten further down
		// when a new record is reached.
		List<RewardData> rewards = Levels.Instance.getRewardsFromScore(Levels.Instance.getActiveLevelData().levelPrefs.record, finishedTCData.score, Levels.Instance.getActiveLevel());

		int currentCat = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Cat, 0);
		string catName = "unknown";
		string level = Levels.Instance.getActiveLevel().makeString();

		// Guards the index into the characters list; an out-of-range selection is reported as
		// "unknown".
		if (currentCat >= 0 && currentCat < MainCharacters.Instance.characters.Count)
		{
			catName = MainCharacters.Instance.characters[currentCat].displayName;
		}
		AnalyticsController.reportScore(level, finishedTCData.score, catName, false);

		LevelStatsManager.Instance.increaseTimeChallengesFinished();

		AnalyticsController.reportTimeChallenge(level, true, 1);
		AnalyticsController.reportTimeChallengeGA(level, false, finishedTCData.starsReceived >= 1, finishedTCData.score);

		// Each newly crossed star tier is reported on its own: going from 0 to 3 stars reports
		// tiers 1, 2 and 3 in turn.
		if ((finishedTCData.starsReceived >= 1) && (finishedTCData.previousStarsReceived < 1))
		{
			AnalyticsController.reportStarsAchieved(level, 1, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		}
		if ((finishedTCData.starsReceived >= 2) && (finishedTCData.previousStarsReceived < 2))
		{
			AnalyticsController.reportStarsAchieved(level, 2, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		}
		if ((finishedTCData.starsReceived == 3) && (finishedTCData.previousStarsReceived < 3))
		{
			AnalyticsController.reportStarsAchieved(level, 3, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		}

		// Reports the attempt at the next star tier. With no previous star the count comes from
		// levelPrefs; otherwise it is stored TotalTimeChallengeFinished minus
		// LastNewStarsAchieved, e.g. 7 minus 4 gives 3 tries. A success moves LastNewStarsAchieved
		// up to the current total.
		if (finishedTCData.previousStarsReceived == 0)
		{
			if (finishedTCData.starsReceived > 0)
			{
				AnalyticsController.reportStarsAttempt(level, 0, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished, true);
				Levels.Instance.getActiveLevelData().levelPrefs.lastNewStarAchievedTCFinished = Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished;
				PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.LastNewStarsAchieved, PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished));
			}
			else
			{
				AnalyticsController.reportStarsAttempt(level, 0, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished, false);
			}
		}
		else if (finishedTCData.previousStarsReceived == 1)
		{
			// TotalTimeChallengeFinished is written back to prefs only further down, so here it
			// still holds the value saved before this run.
			int timeChallengesFinished = PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished) - PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.LastNewStarsAchieved);

			if (finishedTCData.starsReceived > 1)
			{
				AnalyticsController.reportStarsAttempt(level, 1, timeChallengesFinished, true);
				Levels.Instance.getActiveLevelData().levelPrefs.lastNewStarAchievedTCFinished = Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished;
				PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.LastNewStarsAchieved, PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished));
			}
			else
			{			
				AnalyticsController.reportStarsAttempt(level, 1, timeChallengesFinished, false);
			}
		}
		else if (finishedTCData.previousStarsReceived == 2)
		{
			int timeChallengesFinished = PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished) - PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.LastNewStarsAchieved);
			if (finishedTCData.starsReceived > 2)
			{
				AnalyticsController.reportStarsAttempt(level, 2, timeChallengesFinished, true);
				Levels.Instance.getActiveLevelData().levelPrefs.lastNewStarAchievedTCFinished = Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished;
				PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.LastNewStarsAchieved, PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished));
			}
			else
			{			
				AnalyticsController.reportStarsAttempt(level, 2, timeChallengesFinished, false);
			}
		}
		else if (finishedTCData.previousStarsReceived == 3)
		{
			int timeChallengesFinished = PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished) - PrefsKeys.getLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.LastNewStarsAchieved);
			AnalyticsController.reportStarsAttempt(level, 3, timeChallengesFinished, false);
		}

		// A record updates both the in-memory level prefs and the persisted keys, for the score
		// and for the star count.
		if (finishedTCData.recordAchieved)
		{
			AnalyticsController.reportScore(Levels.Instance.getActiveLevel().makeString(), finishedTCData.score, catName, true);
			Levels.Instance.getActiveLevelData().levelPrefs.record = finishedTCData.score;
			PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.Record, finishedTCData.score);
			Levels.Instance.getActiveLevelData().levelPrefs.stars = finishedTCData.starsReceived;
			PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.Stars, finishedTCData.starsReceived);
		}

		GCController.Instance.reportScore(LeaderboardIDMaker.getLeaderboardIdForLevel(Levels.Instance.getActiveLevel()), finishedTCData.score);

		// Gems are the sum of the three per-tier amounts; a tier not newly reached is expected to
		// contribute zero in the snapshot.
		resourcesController.addGems(finishedTCData.gemsReceived1Star + finishedTCData.gemsReceived2Star + finishedTCData.gemsReceived3Star, false, PrefsKeysMain.ResourcesSource.TimeChallege);
		resourcesController.addGold(finishedTCData.goldReceivedForStars, PrefsKeysMain.ResourcesSource.TimeChallege);

		// Persists the in-memory finished count after the star attempts above have read the old
		// stored value.
		PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);

		LevelStatsManager.Instance.stopCountingTimeAndSave();

		// timeChallengeFinished marks the result screen as up; pauseTime refuses to pause while it
		// is set, and resumeGame and actualGameResume clear it.
		GameState.Instance.timeChallenge = false;
		GameState.Instance.timeChallengeFinished = true;

		AnalyticsController.reportScoreAdvanced(level, finishedTCData.score, catName, finishedTCData.recordAchieved, finishedTCData.previousRecord, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
		GeneralStatsCounter.Instance.checkAndSendTimeMilestone();

		guiController.hideHud();
		// A near-zero rather than zero time scale freezes play behind the result screen, the same
		// pause value used elsewhere in this class.
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;

		SocialRewardController.socialRewardData data = SocialRewardController.getReward();

		// The two calls differ only in the social reward part: when a reward is on offer its gold
		// flag and value are shown, otherwise none.
		if (data != null)
		{
			guiController.setRecordData(finishedTCData.score, Levels.Instance.getActiveLevelData().pointsOneStar, 
			                            Levels.Instance.getActiveLevelData().pointsTwoStar, Levels.Instance.getActiveLevelData().pointsThreeStar, 
			                            finishedTCData.goldReceivedForStars,
			                            finishedTCData.gemsReceived1Star, finishedTCData.gemsReceived2Star, finishedTCData.gemsReceived3Star, 
			                            finishedTCData.previousRecord, finishedTCData.previousStarsReceived,
			                            finishedTCData.recordAchieved, true, data.RewardInGold, data.RewardValue);
		}
		else
		{
			guiController.setRecordData(finishedTCData.score, Levels.Instance.getActiveLevelData().pointsOneStar, 
			                            Levels.Instance.getActiveLevelData().pointsTwoStar, Levels.Instance.getActiveLevelData().pointsThreeStar, 
			                            finishedTCData.goldReceivedForStars,
			                            finishedTCData.gemsReceived1Star, finishedTCData.gemsReceived2Star, finishedTCData.gemsReceived3Star, 
			                            finishedTCData.previousRecord, finishedTCData.previousStarsReceived,
			                            finishedTCData.recordAchieved, false, false, 0);
		}

		// Tags the recording with level and final score when one is running or has just ended.
		if (EveryplayController.Instance.getRecording() || EveryplayController.Instance.getRecordingFinished())
		{
			Everyplay.SetMetadata("level", Levels.Instance.getActiveLevelData().displayName);
			Everyplay.SetMetadata("score", finishedTCData.score);
		}

		GeneralStatsCounter.Instance.addTimeChallengesFinished(1);
		GeneralStatsCounter.Instance.addTotalPointsTimeChallenge(finishedTCData.score);
		guiController.showRecord(true);

		// When the rating prompt is queued, ratemeAvailable lets resumeGame record that it was
		// shown.
		if (RaterController.shouldAskForRater(finishedTCData.recordAchieved, finishedTCData.starsReceived))
		{
			showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, string.Empty, PopupInfo.infoPopupPictureType.RateOurGame, 2, false, PopupCallbackManager.ratemeYesClicked);
			ratemeAvailable = true;
		}
		else
		{
			ratemeAvailable = false;
		}

		TimeToUpgradeController.checkConditions(resourcesController.Gold);

		// Level rewards from the score are granted one by one after the star gems and gold.
		if (rewards != null && rewards.Count > 0)
		{
			foreach (var reward in rewards)
			{
				resourcesController.addReward(reward, PrefsKeysMain.ResourcesSource.None, false, false);
			}
		}

		AchievementsController.Instance.CheckGeneralLevelAchievements();

		CloudPrefsManager.Instance.timeChallengeEnd();
	}

	/// <summary>
	/// Switches on the shared pausedGame flag, so it works whichever path set the pause.
	/// </summary>
	public void togglePause()
	{
		if (GameState.Instance.pausedGame)
		{
			resumeGame();
		}
		else
		{
			pauseGame();
		}
	}

	/// <summary>
	/// Shows the pause popup only when pauseTime actually paused, which it refuses during the
	/// countdown or the result screen.
	/// </summary>
	public void pauseGame()
	{
		GeneralStatsCounter.Instance.checkAndSendTimeMilestone();
	
		if (pauseTime())
		{
			hideHud();
			guiController.showPausePopup(true);

			InHouseAdDisplaySettings.Instance.enableSpecialEvent("PAUSE");
		}
	}

	/// <summary>
	/// Uses the same guarded pause as pauseGame, but shows the daily bonus instead of the pause
	/// popup.
	/// </summary>
	public void showDailyReward()
	{
		GeneralStatsCounter.Instance.checkAndSendTimeMilestone();

		if (pauseTime())
		{
			hideHud();

			InfoFeedback.Instance.showDailyBonus(DailyBonusController.DaysInRow);
		}
	}

	/// <summary>
	/// Shared pause step; returns false without changing anything during the countdown or while the
	/// result screen is up, so callers can skip their UI changes.
	/// </summary>
	private bool pauseTime()
	{
		// Both states already hold their own pause, and a second pause here would interfere with
		// how they end.
		if (GameState.Instance.timeChallengeStarting || GameState.Instance.timeChallengeFinished)
		{
			return false;
		}

		TimeToUpgradeController.checkConditions(0);

		// Near-zero scaled time stops movement, Invoke timers and countTime; only real-time waits
		// such as the Countdown coroutine keep running.
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;

		if (EveryplayController.Instance.getRecording() || EveryplayController.Instance.getRecordingFinished())
		{
			Everyplay.SetMetadata("level", Levels.Instance.getActiveLevelData().displayName);
			Everyplay.SetMetadata("score", PointController.Instance.Points);
		}
		// Recording metadata is set before the recording is paused so it carries the current
		// points.
		EveryplayController.Instance.pauseRecording();
		
		LevelStatsManager.Instance.stopCountingTimeAndSave();

		return true;
	}

	/// <summary>
	/// Hides the HUD and the door button, which is toggled separately from the rest of the HUD.
	/// </summary>
	private void hideHud()
	{
		guiController.hideHud();
		guiController.showDoorInteractionButton(false);
	}

	/// <summary>
	/// Decides what "resume" means from what is on screen: it may only close a popup, show the next
	/// queued popup, or fully resume play through actualGameResume.
	/// </summary>
	public void resumeGame()
	{
		// Resuming during the countdown is ignored; the countdown restores time itself in
		// startTimeChallenge.
		if (GameState.Instance.timeChallengeStarting)
		{
			return;
		}

		InHouseAdDisplaySettings.Instance.disableSpecialEvent();

		// Reaching resume means the rating prompt was closed, so it is recorded once and the flag
		// cleared.
		if (ratemeAvailable)
		{
			ratemeAvailable = false;
			RaterController.saveRaterDisplayed(false);
		}

		StaticHelpers.Log("gameflow.resumeGame calls resume recording");

		// A visible social popup is only closed; the game stays paused behind it.
		if (guiController.isSocialPopupVisible())
		{
			guiController.hideSocialPopup();
		}
		else
		{
			guiController.replayer.stopStopCoroutine();
			guiController.replayer.stopShowFrameCoroutine();			
			guiController.replayer.hideReplayer();
			EveryplayController.Instance.resumeRecording();

			// Closing the shop also completes a pending door purchase when enough gems are now
			// held: the gems are spent, the level unlocked and opened.
			if (guiController.isShopVissible())
			{
				guiController.showInappPanel(false);
				// A door popup and a target level show the player was trying to enter a locked
				// level before opening the shop.
				if (doorController.PopupWasDisplayed && doorController.goToLevelData != null)
				{					
					int gemCost = doorController.goToLevelData.gems;
					if (resourcesController.Gems >= gemCost)
					{
						resourcesController.addGems(-gemCost, PrefsKeysMain.ResourcesSource.None);
						LevelUnlockController.unlockLevel(gemCost, doorController.goToLevelData.levelParams);
						openLevel(doorController.goToLevelData.levelParams);
					}
				}
				// Runs whether or not the purchase went through.
				actualGameResume();
			}
			else if (guiController.showPopupInQueue())
			{
				// A queued popup is now showing, so play stays paused; if it replaced the result
				// screen, that screen is closed and the activators come back three seconds later.
				if (GameState.Instance.timeChallengeFinished)
				{
					GameState.Instance.timeChallengeFinished = false;
					guiController.showRecord(false);
					guiController.hideDoorInteractionPopup();
					reactivateTimeChallengeActivator(3f);
				}
				else
				{
					guiController.showPausePopup(false);
				}
			}
			else if (guiController.isSocialPopupVisible())
			{
				guiController.hideSocialPopup();
			}
			else
			{
				actualGameResume();
			}
		}
	}

	/// <summary>
	/// Undoes a pause: restores time, audio and HUD, restarts stats timing, restores the door
	/// button if it was showing, and may pause again for the upgrade popup.
	/// </summary>
	private void actualGameResume()
	{
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();

		StaticHelpers.Log("gameflow.actualGameResume calls resume recording");
		guiController.replayer.hideReplayer();
		EveryplayController.Instance.resumeRecording();

		AudioListener.volume = 1f;
		AudioListener.pause = false;

		// Time must be restored before showHud and the later Invoke in
		// reactivateTimeChallengeActivator, which counts scaled seconds.
		Time.timeScale = 1f;
		guiController.showHud(!GameState.Instance.cinematicAcive, GameState.Instance.timeChallenge, interController.InteractionButtonVisible, true);
		GameState.Instance.pausedGame = false;
		LevelStatsManager.Instance.startCountingTime();
		guiController.hideDoorInteractionPopup();
		// The door button returns when a door popup or button was shown for a target level before
		// the pause.
		if ((doorController.PopupWasDisplayed && doorController.goToLevelData != null) || 
		    (doorController.ButtonWasDisplayed && doorController.goToLevelData != null))
		{
			guiController.showDoorInteractionButton(true);
		}

		// Coming back from the result screen closes it and re-arms the activators after three
		// seconds; any other resume closes the pause popup.
		if (GameState.Instance.timeChallengeFinished)
		{
			GameState.Instance.timeChallengeFinished = false;
			guiController.showRecord(false);
			reactivateTimeChallengeActivator(3f);
		}
		else
		{
			guiController.showPausePopup(false);
		}

		TimeToUpgradeController.checkConditions(GameplayResources.Instance.Gold);
		// Only the in-play variant of the upgrade popup is handled here; the start variant is
		// handled in actualSceneInitialized.
		if (TimeToUpgradeController.shouldAppear() && !TimeToUpgradeController.shouldAppearOnStart())
		{
			pauseTime();
			hideHud();

			InteractionController.Instance.activeInteraction = null;
			guiController.showUpgradeCharacterPopup();
		}
	}

	/// <summary>
	/// Schedules actualSceneInitialized by name; renaming that method stops this Invoke from
	/// finding it.
	/// </summary>
	public void invokeInitializationSaved(float timeToInitialize)
	{
		timeToInitializeGame = timeToInitialize;
		startTime = Time.realtimeSinceStartup;
		Invoke("actualSceneInitialized", timeToInitialize);
	}

	/// <summary>
	/// Schedules actualGameStart by name after the given delay; Invoke uses scaled time, so a pause
	/// postpones it.
	/// </summary>
	public void invokeGameStart(float timeToStartGame)
	{
		timeToStartGameForCoroutine = timeToStartGame;
		Invoke("actualGameStart", timeToStartGameForCoroutine);
	}

	/// <summary>
	/// Ends startup: on a tutorial first launch it pauses and hands control to the tutorial,
	/// otherwise it starts play and, for a level opened in challenge mode, the countdown.
	/// </summary>
	public void actualGameStart()
	{
		// When a tutorial instance exists the normal start branch is skipped entirely; only the
		// first-launch case advances the tutorial.
		if (TutorialSingleton.Instance != null)
		{
			if (isFirstLaunch && TutorialSingleton.Instance != null)
			{
				Time.timeScale = 0.0000001f;
				TutorialSingleton.Instance.nextState();
			}
		}
		else
		{
			// The normal start clears the first-launch pref, so the next launch skips the
			// tutorial.
			Time.timeScale = 1f;

			PrefsKeysMain.setFirstLaunch(false);

			MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
			
			// Prepares the timer display at full duration even outside a challenge, where the HUD
			// gets timeChallenge false.
			currentTime = TIME_CHALLENGE_DURATION;
			
			guiController.updateTimer(formatTime(currentTime), Color.white);
			
			guiController.showHud(true, GameState.Instance.timeChallenge, false, true);
			
			guiController.updatePoints(0);
			LevelStatsManager.Instance.startCountingTime();
			
			EveryplayController.Instance.tryToStartRecordingWithRandomThumbnail(5f, 25f, 60f);
			
			// Starts the countdown only if the level has activators to switch off.
			if (GameState.Instance.timeChallenge && timeChallengeActivators.Length > 0)
			{
				startTimeChallengeCount();
			}
		}

		AchievementsController.Instance.UpdateWithLevelStart();
	}

	/// <summary>
	/// Delayed scene setup: starts music when the volume is above zero, hides loading, and then
	/// either holds for the start upgrade popup or continues to the cinematic or game start.
	/// </summary>
	private void actualSceneInitialized()
	{
		if (PrefsKeysMain.getMusicVolume() > 0f && musicPlayer != null)
		{
			musicPlayer.playMusic();
		}
		
		guiController.hideMainLoading();
		
		MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
		
		TimeToUpgradeController.checkConditions(GameplayResources.Instance.Gold);
		// On the upgrade path initializedScene is left unset and actualGameStart is not scheduled
		// here.
		if (TimeToUpgradeController.shouldAppearOnStart())
		{
			pauseTime();
			hideHud();
			
			InteractionController.Instance.activeInteraction = null;
			guiController.showUpgradeCharacterPopup();
		}
		else
		{
			// A StartCinematic interaction takes over from here; otherwise the game starts after
			// two seconds.
			GameState.Instance.initializedScene = true;
			GameState.Instance.cinematicAcive = true;
			
			if (interController.activeInteraction != null && interController.activeInteraction.type == PrefsKeys.InteractionType.StartCinematic)
			{
				interController.startActiveInteraction();
			}
			else
			{
				invokeGameStart(2f);
			}
			MoveState.Instance.isMoving = true;
		}
	}

	/// <summary>
	/// Called by an activator when the player enters it; the first challenge ever shows a paused
	/// explanation popup, later ones show a short tip.
	/// </summary>
	public void timeChallengeActivatorEntered()
	{
		// During the first-launch tutorial entering an activator does nothing.
		if (TutorialSingleton.Instance != null && isFirstLaunch && TutorialSingleton.Instance != null)
		{
			return;
		}

		object[] param = new object[1];
		param[0] = this;
		// The controller goes into the callback arguments so
		// PopupCallbackManager.startTimeChallenge can call back into it.
		if (PrefsKeys.getTimeChallengesStarted() == 0)
		{
			Time.timeScale = 0.0000001f;
			GameState.Instance.pausedGame = true;
			guiController.hideHud();
			guiController.setInfoData(PopupInfo.infoPopupCloseType.Ok, TIME_CHALLENGE_POPUP_TEXT, PopupInfo.infoPopupPictureType.FirstTimeChallenge, 
			                          5, false, PopupCallbackManager.startTimeChallenge, param);
			guiController.showInfoPopup(true);
		}
		else
		{
			guiController.showTip(true, false, TIME_CHALLENGE_POPUP_TEXT_SHORT, 0f, PopupCallbackManager.startTimeChallenge, param);
		}
	}

	/// <summary>
	/// Leaving the activator removes the tip so it cannot be accepted from elsewhere.
	/// </summary>
	public void timeChallengeActivatorLeft()
	{
		guiController.hideTip();
	}

	/// <summary>
	/// Begins the pre-challenge countdown: pauses play, sets timeChallengeStarting so pause and
	/// resume are refused, and switches off activators so they cannot prompt again.
	/// </summary>
	public void startTimeChallengeCount()
	{		
		guiController.hideTip();

		if (LoadingController.Instance != null)
		{
			LoadingController.Instance.hideLoadingForce();
		}

		// The recording restarts so it covers the challenge from its start.
		EveryplayController.Instance.restartRecording();
		GeneralStatsCounter.Instance.addTimeChallengesStarted(1);
		currentCountdown = TIME_CHALLENGE_COUNTDOWN_CNT;
		// Play is frozen during the countdown; Countdown waits on real time so it still advances.
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;
		GameState.Instance.timeChallengeStarting = true;

		for (int i = 0; i < timeChallengeActivators.Length; i++)
		{
			timeChallengeActivators[i].desactivate();
		}

		if (currentCountdown >= 0)
		{
			StartCoroutine(Countdown());
		}
		else
		{
			startTimeChallenge();
		}			
	}

	/// <summary>
	/// Invokes reactivateTC by name after the given scaled seconds.
	/// </summary>
	public void reactivateTimeChallengeActivator(float timeToActivate)
	{
		Invoke("reactivateTC", timeToActivate);
	}

	/// <summary>
	/// Re-arms every activator with this controller as its callback target.
	/// </summary>
	public void reactivateTC()
	{
		for (int i = 0; i < timeChallengeActivators.Length; i++)
		{
			timeChallengeActivators[i].activate(this);
		}
	}

	/// <summary>
	/// Starts the challenge when the countdown ends: shows the start label, restores time, clears
	/// the starting flag, resets the clock to full duration and starts countTime.
	/// </summary>
	public void startTimeChallenge()
	{		
		guiController.showCountDown(TIME_CHALLENGE_START_STRING);
		guiController.hideBigLabel();
		Time.timeScale = 1f;
		GameState.Instance.pausedGame = false;
		GameState.Instance.timeChallenge = true;
		GameState.Instance.timeChallengeStarting = false;
		// Reset here because the pre-start display may be stale and countTime lowers this value
		// from here.
		currentTime = TIME_CHALLENGE_DURATION;
		guiController.updateTimer(formatTime(currentTime), Color.white);
		startTimer();
		guiController.showHud(true, true, interController.InteractionButtonVisible, true);

		LevelStatsManager.Instance.increaseTimeChallengesStarted();
		// Copies the level's started count into prefs after LevelStatsManager has raised it.
		PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeStarted, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesStarted);

		AnalyticsController.reportTimeChallenge(Levels.Instance.getActiveLevel().makeString(), false, 1);
		AnalyticsController.reportTimeChallengeGA(Levels.Instance.getActiveLevel().makeString(), true, false, 1);
		PointController.Instance.createActiveTimeChallengeData();
	} 

	/// <summary>
	/// One countdown step per pass: shows the number, beeps, waits one real second and then starts
	/// the next pass or the challenge. Trace from 3: shows 3, then 2, then 1, and after the third
	/// second starts the challenge.
	/// </summary>
	private System.Collections.IEnumerator Countdown()
	{
		guiController.showCountDown(currentCountdown.ToString());
		SoundManager.PlaySFX("beep_one", false, 0f, 0.25f, float.MaxValue, new Vector3(), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);

		// Waits on realtimeSinceStartup because scaled time is near zero during the countdown, so
		// scaled-time waits would barely progress.
		float pauseEndTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		
		currentCountdown--;

		// At zero the end beep plays, the challenge starts, and the start label is cleared one
		// second later.
		if (currentCountdown <= 0)
		{
			SoundManager.PlaySFX("beep_end", false, 0f, 0.15f, float.MaxValue, new Vector3(), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
			startTimeChallenge();
			// Time is restored by startTimeChallenge just before this, so the one-second delay
			// runs on normal time.
			Invoke("sendEmptyStringsAfterCountdown", 1f);
		}
		else
		{
			StartCoroutine(Countdown());
		}
	}

	/// <summary>
	/// Clears the countdown label left on screen after the start text.
	/// </summary>
	private void sendEmptyStringsAfterCountdown()
	{
		guiController.showCountDown(string.Empty);
	}

	/// <summary>
	/// Stops the active interaction if one runs, otherwise starts it and hides the tip.
	/// </summary>
	public void toggleInteraction()
	{
		if (interController.InteractionActive)
		{
			interController.stopActiveInteraction();
		}
		else
		{
			interController.startActiveInteraction();
			guiController.hideTip();
		}
	}

	/// <summary>
	/// Queues an info popup and pauses; the HUD is hidden only when the pause took effect and the
	/// queued popup is shown.
	/// </summary>
	public void showInfoPopup(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false, 
	                          PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		guiController.setInfoData(closeType, text, picture, priority, titleOnly, callbackMethod, args);
		// The && short-circuits, so when pauseTime refuses, showPopupInQueue is not called and the
		// popup stays queued.
		if (pauseTime() && guiController.showPopupInQueue())
		{
			hideHud();
		}
	}

	/// <summary>
	/// A paused challenge restarts the challenge; any other case reloads the active level without
	/// auto-starting a challenge.
	/// </summary>
	public void restartLevel()
	{
		if (GameState.Instance.timeChallenge && GameState.Instance.pausedGame)
		{
			restartTimeChallenge();
		}
		else
		{
			openLevel(Levels.Instance.getActiveLevel());
		}
	}

	/// <summary>
	/// Reloads the level with a challenge auto-started, except when the upgrade popup is due and
	/// the level has no stars yet, in which case play resumes instead.
	/// </summary>
	public void restartTimeChallenge()
	{
		if (TimeToUpgradeController.shouldAppear())
		{
			if (Levels.Instance.getActiveLevelData().levelPrefs.stars == 0)
			{
				resumeGame();
			}
			else
			{
				openLevel(Levels.Instance.getActiveLevel(), true);
			}
		}
		else
		{
			openLevel(Levels.Instance.getActiveLevel(), true);
		}
	}

	/// <summary>
	/// Spends gems and opens the level when the player can pay; otherwise opens the shop and closes
	/// the door popup.
	/// </summary>
	public void unlockLevel(int gemCost, LevelParams levelToUnlock)
	{
		if (resourcesController.Gems >= gemCost)
		{
			resourcesController.addGems(-gemCost, PrefsKeysMain.ResourcesSource.None);
			LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
			openLevel(levelToUnlock);
		}
		else
		{
			guiController.showInappPanel(true);
			guiController.hideDoorInteractionPopup();
		}
	}

	/// <summary>
	/// Offers to send the player to the level whose challenge must be completed; if that level is
	/// still locked, its own requirements are searched.
	/// </summary>
	public void getTimeChallengeForThisLevel(LevelParams levelRequired)
	{
		LevelPrefs prefs = Levels.Instance.getLevelPrefs(levelRequired);
		if (prefs.unlocked)
		{
			guiController.hideDoorInteractionPopup();

			object[] param = new object[2];
			param[0] = levelRequired;
			param[1] = this;

			LevelData activeLevel = Levels.Instance.getLevelData(levelRequired);

			string displayName = string.Empty;
			if (activeLevel != null)
			{
				displayName = activeLevel.displayName;
			}

			showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("complete previous time challenge") + " " + displayName + ". \n" + Localization.Get("would you like to go there"), 
			              PopupInfo.infoPopupPictureType.None, 
			              50, false, PopupCallbackManager.openLevelWithTimeChallenge, 
			              param);
		}
		else
		{
			// A limit of 18 allows up to 19 checks down the requirement chain, since the search
			// continues while the counter is zero or above.
			findTimeChallengeForThisLevel(levelRequired, 18);
		}
	}

	/// <summary>
	/// Follows unlock requirements level by level until it reaches an unlocked level and offers it;
	/// if none is found within the limit, nothing is shown.
	/// </summary>
	private void findTimeChallengeForThisLevel(LevelParams levelRequired, int maxRecursions)
	{
		if (maxRecursions >= 0)
		{
			LevelUnlockRequirments data;
			Levels.Instance.findUnlockRequirements(levelRequired, out data);
			
			LevelPrefs prefs = Levels.Instance.getLevelPrefs(data.level);
			if (prefs.unlocked)
			{ 
				guiController.hideDoorInteractionPopup();
				object[] param = new object[2];
				param[0] = data.level;
				param[1] = this;

				LevelData activeLevel = Levels.Instance.getLevelData(data.level);
				
				string displayName = string.Empty;
				if (activeLevel != null)
				{
					displayName = activeLevel.displayName;
				}
				
				showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("complete previous time challenge") + " " + displayName + ". \n" + Localization.Get("would you like to go there"), 
				              PopupInfo.infoPopupPictureType.None,
				              50, false, PopupCallbackManager.openLevelWithTimeChallenge, 
				              param);
				// Setting the counter to zero only affects this call; the search ends because this
				// branch does not recurse.
				maxRecursions = 0;
			}
			else
			{
				maxRecursions--;
				findTimeChallengeForThisLevel(data.level, maxRecursions);
			}
		}
	}

	/// <summary>
	/// Enters the door's target level when it is unlocked; during a challenge an abort confirmation
	/// comes first, and a locked target shows the unlock popup instead.
	/// </summary>
	public void openDoors()
	{
		if (doorController.goToLevelData.levelPrefs.unlocked)
		{
			if (GameState.Instance.timeChallenge)
			{
				// The abort popup is only shown if the pause took effect, so it cannot appear
				// during the countdown or the result screen.
				if (pauseTime())
				{
					hideHud();
					showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("time challenge abort"), PopupInfo.infoPopupPictureType.AbortTimeChallenge, 100, false, PopupCallbackManager.doorAbortTimeChallenge, this);
				}
			}
			else
			{
				openDoorLevel();
			}
		}
		else
		{
			// The unlock popup is keyed to the active door's level, not goToLevelData.
			doorController.showUnlockPopup(doorController.activeDoor.levelToOpen);
			guiController.showDoorInteractionButton(false);
		}
	}

	public void openDoorLevel()
	{
		openLevel(doorController.activeDoor.levelToOpen);		
	}

	/// <summary>
	/// Leaves the scene for another level: stops music and recording, restores time, saves stats
	/// and any unfinished challenge points, then asks Levels to load.
	/// </summary>
	public void openLevel(LevelParams levelToOpen, bool autoTimeChallenge = false)
	{
		stopMusic();
		finishRecording();
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
		EveryplayController.Instance.stopRecording();

		Time.timeScale = 1f;
		LevelStatsManager.Instance.stopCountingTimeAndSave();

		// Points of a running challenge are saved only if the result screen has not already saved
		// them.
		if (GameState.Instance.timeChallenge && !GameState.Instance.timeChallengeFinished)
		{
			PointController.Instance.saveTimeChallengePoints();
		}

		Levels.Instance.loadLevel(levelToOpen, true, autoTimeChallenge);
	}

	/// <summary>
	/// Reports the share tap, then opens the native share sheet with a localized title and the game
	/// link.
	/// </summary>
	public void FBPressed()
	{
		AnalyticsController.reportFacebookShareClicked(Application.loadedLevelName);

		ShareController.Instance.nativeShareScreenshot(Localization.Get("twitter title"), GlobalURLs.getGameLinkWithPlatform());
	}

	/// <summary>
	/// Reports the share tap, then posts a screenshot with a localized title and description.
	/// </summary>
	public void TWPressed()
	{
		AnalyticsController.reportTwitterShareClicked(Application.loadedLevelName);

		SocialControllerPro.Instance.postTWScreenShot(GlobalURLs.getGameLinkWithPlatform(),
		                                              Localization.Get("twitter title"),
		                                              Localization.Get("twitter description"));
	}

	/// <summary>
	/// Called by the social controller through SocialControllerInterface; the flags passed to
	/// showSocialPopup are what distinguish failure, cancel and success popups.
	/// </summary>
	public void authorizationFailed()
	{
		guiController.showSocialPopup(Localization.Get("authorization failed"), false, true);
	}

	/// <summary>
	/// Grants the current social reward; the congratulations popup appears only when a reward was
	/// actually granted.
	/// </summary>
	public void postSuccess()
	{
		SocialRewardController.socialRewardData reward = SocialRewardController.grantCurrentReward();
		AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
		if (reward != null)
		{
			AnalyticsController.reportFacebookShareRewarded(Application.loadedLevelName);
			guiController.showSocialPopup(Localization.Get("congratulations"), false, true, reward.RewardValue, reward.RewardInGold);
			guiController.hideRewardPopup();
		}
	}

	/// <summary>
	/// Same message as postFailed but with the flag pair reversed.
	/// </summary>
	public void postCanceled()
	{
		guiController.showSocialPopup(Localization.Get("post not send"), true, false);
	}
	
	public void postFailed()
	{
		guiController.showSocialPopup(Localization.Get("post not send"), false, true);
	}

	/// <summary>
	/// Outside a challenge it exits at once; during one it queues an abort confirmation and runs
	/// resumeGame, whose queued-popup branch shows it.
	/// </summary>
	public void exitToMenu()
	{
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();	
		EveryplayController.Instance.stopRecording();

		if (GameState.Instance.timeChallenge)
		{
			guiController.setInfoData(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("time challenge abort"), PopupInfo.infoPopupPictureType.AbortTimeChallenge, 100, false, 
			                          PopupCallbackManager.abortTimeChallenge, this);
			resumeGame();
		}
		else
		{
			actualExitToMenu();
		}
	}

	/// <summary>
	/// Saves upgrade prompt prefs and reports which of the two forced characters was involved; any
	/// other index reports nothing.
	/// </summary>
	public void saveTimeToUpgradePrefs()
	{
		TimeToUpgradeController.savePrefs();

		int charToForceBuy = PrefsKeys.getCharacterForceToBuyIndex(-1);
		if (charToForceBuy == TimeToUpgradeController.FIRST_CHARACTER)
		{
			AnalyticsTutorials.timeToUpgradeClicked(1);
		}
		else if (charToForceBuy == TimeToUpgradeController.SECOND_CHARACTER)
		{
			AnalyticsTutorials.timeToUpgradeClicked(2);
		}
	}

	/// <summary>
	/// Leaves for the customization scene, stopping recording, restoring time and pitch, and saving
	/// stats and unfinished challenge points before unloading the level.
	/// </summary>
	public void actualExitToMenu()
	{
		EveryplayController.Instance.stopRecording();
		Time.timeScale = 1f;
		LevelStatsManager.Instance.stopCountingTimeAndSave();

		SoundManager.SetPitch(1f);

		// Skipped after the result screen, where endTimeChallenge has already stored the run.
		if (GameState.Instance.timeChallenge && !GameState.Instance.timeChallengeFinished)
		{
			PointController.Instance.saveTimeChallengePoints();
		}
		Levels.Instance.unloadLevel();
		Application.LoadLevel(SceneManager.catCustomization);
		finishRecording();
		stopMusic();
	}

	/// <summary>
	/// Same exit steps as actualExitToMenu but loads the level-choice scene.
	/// </summary>
	public void actualExitToChooseLevel()
	{
		EveryplayController.Instance.stopRecording();
		Time.timeScale = 1f;

		SoundManager.SetPitch(1f);

		LevelStatsManager.Instance.stopCountingTimeAndSave();

        if (GameState.Instance.timeChallenge && !GameState.Instance.timeChallengeFinished)
		{
			PointController.Instance.saveTimeChallengePoints();
		}
		Levels.Instance.unloadLevel();
		Application.LoadLevel(SceneManager.chooseLevel);
		finishRecording();
		stopMusic();
	}

	/// <summary>
	/// Pauses, then checks the connection; the callbacks are method names, so openShopGUI opens the
	/// shop on success and resumeGame runs otherwise.
	/// </summary>
	public void openShop()
	{
		if (pauseTime())
		{
			guiController.hideHud();
			// Renaming openShopGUI or resumeGame breaks these string callbacks without a compile
			// error.
			InAppController.checkInternetConnectionWithInit(this.gameObject, "openShopGUI", "resumeGame", 1f, "resumeGame");
		}
	}

	/// <summary>
	/// Shows the in-app panel; reached only through the connection check in openShop.
	/// </summary>
	public void openShopGUI()
	{
		guiController.showInappPanel(true);
	}

    /// <summary>
    /// Reports the replay tap, then asks the recording controller to play the last recording.
    /// </summary>
    public void playRecording()
    {
        AnalyticsController.reportEveryplayReplayClicked(Application.loadedLevelName);

        EveryplayController.Instance.tryToPlayLastRecording();
    }

	/// <summary>
	/// Removes the current recording; called when leaving the level.
	/// </summary>
	public void finishRecording()
	{
        EveryplayController.Instance.removeRecording();
	}

	/// <summary>
	/// Safe to call when no music player is assigned; it then does nothing.
	/// </summary>
	public void stopMusic()
	{
		if (musicPlayer != null)
		{
			musicPlayer.stopMusic();
		}
	}
}
