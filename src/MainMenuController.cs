/*
 * Sets up the main menu. Awake adds each enabled optional button to the row, moves each disabled
 * one far off screen, then lays the row out centred. Start resets game state, registers the menu
 * as the social receiver, picks the single-player or multiplayer entry object and may open the
 * rate panel. Button handlers detach the authentication popup's listeners when it exists, then
 * load customization, multiplayer or settings. Social callbacks show result popups, and a
 * successful post grants the reward fetched in Start. On first launch, the multiplayer button
 * first offers a tutorial instead of connecting.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MainMenuController : MonoBehaviour, SocialControllerInterface {

    #region Variables

    /// <summary>
    /// Base spacing unit: sortButtons places the outer button centres this value times the button
    /// count apart.
    /// </summary>
    private const float BUTTON_DISTANCE_X = 110.0f;

    //Object References
    public RewardPopup rewardPopup;
    public SocialPopupController socialPopup;
    public UILabel freeVersion;

    //Other
    private bool rewardFBShare;
    /// <summary>
    /// Fetched in Start; postSuccess shows its value and gold flag in the popup, then grants it.
    /// </summary>
    private SocialRewardController.socialRewardData reward;
    /// <summary>
    /// Laid out left to right by sortButtons; Awake appends enabled optional buttons and puts
    /// sign-in first.
    /// </summary>
    public List<PanelAnimationInfo> mainButtons;
    public PanelAnimationInfo leaderBoards;
    public PanelAnimationInfo everyplayButton;
    public PanelAnimationInfo signInButton;
    public PanelAnimationInfo achievementsButton;
    public GameObject singlePlayerObject;
    public GameObject multiplayerObject;
    private AuthenticatationPopupController authPopup;
    public PanelAnimationInfo tutorialBeforeMultiplayerPopup;
    public PanelAnimationInfo rateOurGamePanelAnimation;
    /// <summary>
    /// Set in Start only on first launch with multiplayer enabled; cleared when the player declines
    /// the tutorial.
    /// </summary>
    private bool showTutorialBeforeMultiplayerPopup;
    public ForceUpdateController updateController;
    #endregion

    #region Functions
    void Awake() {
        if(ConfigData.ACHIEVEMENTS_ENABLED) { 
            mainButtons.Add( achievementsButton );
        } else {
            // Disabled buttons stay active in the scene but are moved far outside the view.
            achievementsButton.transform.position = new Vector3(1000.0f, 1000.0f, 0.0f);
        }

        if(ConfigData.EVERYPLAY_VISIBLE) {
            mainButtons.Add( everyplayButton );
        } else {
            everyplayButton.transform.position = new Vector3(1000.0f, 1000.0f, 0.0f);
        }

        if (ConfigData.USE_CLOUD_LOGIN) {
            mainButtons.Insert( 0, signInButton );
        } else {
            signInButton.transform.position = new Vector3( 1000.0f, 1000.0f, 0.0f );
        }

        if (ConfigData.LEADERBOARDS_ENABLED) {
            mainButtons.Add( leaderBoards );
        } else {
            leaderBoards.transform.position = new Vector3( 1000.0f, 1000.0f, 0.0f );
        }

        // May be null; each scene-changing handler checks it before detaching listeners.
        authPopup = FindObjectOfType<AuthenticatationPopupController>();

        // Must run after every optional button is added, because the positions depend on the final
        // count.
        sortButtons();
    }

    void Start() {
        GameState.MultiplayerMode = false;

        PrefsKeysBackend.setBundlesDownloadedForCurrentVersion(true);
        SettingsController.applySettingsFromPrefs();

        // Resets timeScale so the menu runs at normal speed, whatever an earlier scene set.
        Time.timeScale = 1;
        InfoFeedback.Instance.init();
        // Registers this controller so the social callbacks below reach the menu.
        SocialControllerPro.Instance.setReceiver(this);

        reward = SocialRewardController.getReward();
        freeVersion.text = Localization.Get("more games");

        NotificationController.Instance.StartState();

        if(ConfigData.MULTIPLAYER_ENABLED) {
            NGUITools.SetActive(multiplayerObject, true);
            NGUITools.SetActive(singlePlayerObject, false);

            if (PrefsKeysMain.getFirstLaunch()) {
                showTutorialBeforeMultiplayerPopup = true;
            }
        } else {
            NGUITools.SetActive(singlePlayerObject, true);
            NGUITools.SetActive(multiplayerObject, false);
        }

        IapVerifyRetrier.Instance.startRetryCoroutine();

        tryToShowRater();

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// When the rater is due, updates the rater and ad records, then opens the rate panel.
    /// </summary>
    private void tryToShowRater() {
        if(RaterController.shouldAskForRaterInMainMenu()) {
            RaterController.saveRaterDisplayed(false);
            AdvancedAds.Instance.SaveAdShown(true);
            showRateUs(true);
        }
    }

    /// <summary>
    /// Centres mainButtons on x = 0 with equal gaps of total/(n-1). With 3 buttons: total 330,
    /// start (1 × -330)/2 = -165, step 165, giving -165, 0, 165. With 4: total 440, start (2 ×
    /// -440)/3 = -293.3, then the even correction adds 73.3, giving -220, and step 146.7 gives
    /// -220, -73.3, 73.3, 220. Only x changes.
    /// </summary>
    private void sortButtons() {
        int totalNumberOfButtons = mainButtons.Count;
        float distanceForAllButtons = MainMenuController.BUTTON_DISTANCE_X * totalNumberOfButtons;

        float primaryPositionOfButtons = (((totalNumberOfButtons / 2) * -distanceForAllButtons ) / (totalNumberOfButtons - 1));

        // n / 2 is integer division, so for even counts the start overshoots by half a step, and
        // this shifts the row back to centre.
        if(totalNumberOfButtons % 2 == 0) {
            primaryPositionOfButtons += (distanceForAllButtons / (2 * (totalNumberOfButtons - 1)));
        }



        for(int i = 0; i < totalNumberOfButtons; i++) {
            mainButtons[i].transform.localPosition = new Vector3(primaryPositionOfButtons, mainButtons[i].transform.localPosition.y,
                                                                                            mainButtons[i].transform.localPosition.z);
            primaryPositionOfButtons += (distanceForAllButtons / (totalNumberOfButtons - 1));
        }
    }

    #region MainScrennButtonsEvents

    /// <summary>
    /// Starts single-player. It drops the network connection and clears multiplayer mode, then goes
    /// either to customization or straight into the first level.
    /// </summary>
    public void goToCatCustomization() {
        NetworkConnector.Instance.Disconnect();

        GameState.MultiplayerMode = false;

        MultiplayerPrefsAndReporting.singleplayerClicked();

        if (authPopup != null) {
            authPopup.removeListenersFromBCConnect();
        }

        // Customization is skipped only when the config asks for it and the first House level has
        // not been played yet.
        if (!ConfigData.SKIP_CUSTOMIZATION_FIRST_LAUNCH || PrefsKeys.getLevelKeyBool(new LevelParams(PrefsKeys.LevelType.House, 0, 0), PrefsKeys.LevelKey.Played, false)) {
            Application.LoadLevel(SceneManager.catCustomization);
        } else {    //skip customization first time
            // The skipped path stores character 0 and sets hat, collar and glasses to -1 before
            // loading the level.
            PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character, 0);
            PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, -1);
            PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, -1);
            PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses, -1);
            Levels.Instance.loadLevel(Levels.Instance.firstLevelParams, true, false);
        }
    }

    /// <summary>
    /// Runs only if showForceUpdatePopup returns false. It then either shows the tutorial prompt,
    /// or connects, sets multiplayer mode and loads customization.
    /// </summary>
    public void OpenMultiplayerScene() {
        MultiplayerPrefsAndReporting.multiplayerClicked();

        if(!updateController.showForceUpdatePopup(MultiplayerConfigData.versionsForceingUpdate)) {
            if(showTutorialBeforeMultiplayerPopup) {
                tutorialBeforeMultiplayerPopup.Animate(true);
            } else {
                NetworkConnector.Instance.Connect();
                GameState.MultiplayerMode = true;

                if(authPopup != null) {
                    authPopup.removeListenersFromBCConnect();
                }

                Application.LoadLevel(SceneManager.catCustomization);
            }
        }
    }

    public void goToSettings() {
        if (authPopup != null) {
            authPopup.removeListenersFromBCConnect();
        }

        Application.LoadLevel(SceneManager.settings);
    }

    #endregion

    #region reward

    /// <summary>
    /// Does nothing when offline; otherwise shows the reward popup.
    /// </summary>
    private void showFBReward(bool rewardIngGold, int rewardValue) {
        if (!ConnectionChecker.isConnectedToInternet())
        {
            return;
        }

        rewardPopup.showReward(rewardIngGold, rewardValue);
    }

    #endregion

    #region SocialNetworksInterface

    public void shareFacebook() {
        AnalyticsController.reportFacebookClicked(Application.loadedLevelName);
    }

    public void shareTwitter() {
        AnalyticsController.reportTwitterClicked(Application.loadedLevelName);
        Application.OpenURL(Localization.Get(GlobalURLs.TWITTER_PAGE));
    }

    public void openEveryplay() {
    }

    public void buyFullTouch() {
        StaticHelpers.Log("buyfulltouch : " + GlobalURLs.getOtherGamesLinkWithPlatform());
        AnalyticsController.reportBuyFullClicked(Application.loadedLevelName);
        Application.OpenURL(GlobalURLs.getOtherGamesLinkWithPlatform());
    }

    public void authorizationFailed() {
        StaticHelpers.Log( "MainMenu, authorizationFailed()" );
        socialPopup.showPopup( Localization.Get( "authorization failed" ), false, true );
    }
    public void postSuccess() {
        AnalyticsController.reportFacebookShareRewarded(Application.loadedLevelName);
        AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
        StaticHelpers.Log("MainMenu, postSuccess()");
        socialPopup.showPopup(Localization.Get( "purchase success" ), false, true, reward.RewardValue, reward.RewardInGold );
        SocialRewardController.grantCurrentReward();
        rewardPopup.closeRewardPanel();
        rewardFBShare = false;

    }
    public void postCanceled() {
        StaticHelpers.Log( "MainMenu, postCanceled()" );
        socialPopup.showPopup(Localization.Get( "post not send" ), true ,false );
    }
    public void postFailed() {
        StaticHelpers.Log( "MainMenu, postFailed()" );
        socialPopup.showPopup(Localization.Get( "authorization failed" ), false, true );
    }

    #endregion

    #region MultiplayerTutorial
    /// <summary>
    /// Takes the single-player route with TutorialFromMultiplayer set.
    /// </summary>
    public void yesTutorialBeforeMultiplayerPressed() {
        MultiplayerPrefsAndReporting.multiplayerTutorialYesClicked();

        GameState.TutorialFromMultiplayer = true;

        goToCatCustomization();
    }

    /// <summary>
    /// Clears the prompt flag before calling OpenMultiplayerScene, so that call connects instead of
    /// showing the prompt again.
    /// </summary>
    public void noTutorialBeforeMultiplayerPressed() {
        MultiplayerPrefsAndReporting.multiplayerTutorialNoClicked();
        showTutorialBeforeMultiplayerPopup = false;
        GameState.TutorialFromMultiplayer = false;
        OpenMultiplayerScene();
    }
    #endregion

    #region RateOurGame

    public void showRateUs( bool show ) {
        rateOurGamePanelAnimation.Animate( show );
    }

    public void rateUsYesPressed() {
        RaterController.raterYesClicked();
        showRateUs( false );
    }

    public void rateUsNoPressed() {
        showRateUs( false );
    }
    #endregion

    #region Achivements
    public void achievementsButtonPressed() {
        AchievementsController.Instance.ShowAchievements();
    }
    #endregion
    #endregion
}
