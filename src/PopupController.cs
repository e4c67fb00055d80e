/*
 * Coordinates the level's popups: the record, pause, tip, social, unlock and upgrade panels, a
 * shared background, and a queue of info popups. setInfoData adds info popups to
 * infoPopupsPriorityList, sorted so lower priority numbers come first, and moves the head into
 * currentInfoPopup whenever that slot is empty. showInfoPopup(true) displays and consumes
 * currentInfoPopup, and showPopupInQueue starts showNextQueuedPopup to swap in the next one. The
 * Yes/No handlers clear infoPopUpIsVisible so the queue can advance, and several show methods hide
 * the info popup, background and tip first.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class PopupController : MonoBehaviour 
{
	
	/// <summary>
	/// Seconds of real time between hiding one info popup and showing the next.
	/// </summary>
	private const float SHOW_INFO_POPUP_TIME = 0.5f;
	
    public RecordPopup recordPopup;
    public PausePopup pausePopup;
	public PopupInfo infoPopup;
	public TipPopup tipPopup;
	public SocialPopupController socialPopup;
	public UnlockLevelPopup unlockLevelPopup;
	public PanelAnimationInfo PopupBackground;
	
	public List<PopupInfoPriority> infoPopupsPriorityList;
	
	public GuiBindings guiBindings;
	
	private bool popUpIsVisible;
	private bool infoPopUpIsVisible;
	private bool socialPopUpIsVisible;
	
	/// <summary>
	/// Next info popup to display; null means the slot is free for the queue head, and
	/// showInfoPopup clears it once the popup is displayed.
	/// </summary>
	public PopupInfoPriority currentInfoPopup;
	
	private bool isFirstTime;
	
	public TimeToUpgradeCharacter timeToUpgrade;
	
	void Start () 
	{
		// initlalizing the poput queue.
		infoPopupsPriorityList = new List<PopupInfoPriority>();
		
		isFirstTime = true;
		popUpIsVisible = false;
		infoPopUpIsVisible = false;
	}
	
	/// <summary>
	/// Sets the data of Info poput
	/// </summary>
	/// <param name='closeType'>
	/// Yes/No or Ok
	/// </param>
	/// <param name='text'>
	/// Text of the tip
	/// </param>
	/// <param name='picture'>
	/// Type of the popup
	/// </param>
	/// <param name='priority'>
	/// Priority of the popup
	/// </param>
	/// <param name='titleOnly'>
	/// only 'Great', 'Tip', etc.??
	/// </param>
	public void setInfoData(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture,
                            int priority = 50, bool titleOnly = false,
                            PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
        StaticHelpers.Log("PopupController, setInfoData(), Popup: " + picture);
		infoPopupsPriorityList.Add(new PopupInfoPriority(priority, closeType, text, picture, titleOnly, callbackMethod ,args));
		
		// Example: queued priorities 50, 20 and 70 sort to 20, 50, 70; OrderBy is stable, so equal
		// priorities keep their insertion order.
		infoPopupsPriorityList = infoPopupsPriorityList.OrderBy(x => x.Priority).ToList();
		
		// Adding only fills the slot; nothing is displayed until showInfoPopup(true) or
		// showPopupInQueue runs.
		if (currentInfoPopup == null)
		{
            StaticHelpers.Log("PopupController, setInfoData(), currentPopup == null");
			currentInfoPopup = infoPopupsPriorityList[0];
			infoPopupsPriorityList.RemoveAt(0);
		}
	}
	
	public void showInfoPopup(bool show)
	{
		if (show)
		{
			if(currentInfoPopup!=null) 
			{
				// Check if an unlocked level is with nightmode
				if (currentInfoPopup.Picture == PopupInfo.infoPopupPictureType.NewLevelUnlocked_House_0_0_NIGHT)
				{
					AnalyticsTutorials.nightModeUnlockedLevelDisplayed();
				}
				
				infoPopup.setInfoData(currentInfoPopup);
				
				showPopupBackground(true);
				infoPopup.showPopup(true);
				// Clearing the slot after its data has been passed on marks the popup as consumed,
				// so the next setInfoData or queue step can fill the slot.
				currentInfoPopup =null;
				infoPopUpIsVisible = true;
				hideTipPopup();
			}
		}
		else
		{
			infoPopup.showPopup(false);
        }
    }

    public void showPopupBackground(bool show)
    {
        PopupBackground.Animate(show, false);
    }
	
    public void setRecordData(int points,
                              int oneStarThreshold, int twoStarThreshol, int threeStarThreshold,
                              int goldAward,
                              int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar,
                              int previousRecord, int previousStars,
                              bool isNewRecord,
                              bool showRewardPopup = false, bool rewardInGold = false, int rewardValue = 0)
    {
        recordPopup.setRecordData(points,
                                  oneStarThreshold, twoStarThreshol, threeStarThreshold,
                                  goldAward,
                                  gemAwardFirstStar, gemAwardSecondStar, gemAwardThirdStar,
                                  previousRecord, previousStars,
                                  isNewRecord,
                                  showRewardPopup, rewardInGold, rewardValue);
    }
	
    public void showRecord(bool show, EveryplayReplayer replayer)
    {
        // When the record panel opens, the info popup, background and tip are hidden first;
        // closing it only hides the panel and clears popUpIsVisible.
        if(show)
        {
	        showInfoPopup(false);
	        showPopupBackground(false);
			hideTipPopup();
        }

        recordPopup.showPopup(show, replayer);
        popUpIsVisible = show;
    }
	
    public void showPause(bool show, bool everyPlayOn)
    {
        // Pause shows or hides the background along with itself, but it hides the info popup and
        // tip in both cases.
        showPopupBackground(show);
        pausePopup.showPopup(show, everyPlayOn);
		
		showInfoPopup(false);
        popUpIsVisible = show;
		hideTipPopup();
    }

    /// <summary>
    /// Checks if there are any queued popups
    /// </summary>
    /// <returns>
    /// Returns true if there are any popus in the queue.
    /// </returns>
	public bool showPopupInQueue()
	{
		// The coroutine starts only when something is pending and no info popup is on screen; the
		// return value says whether it was started.
		if (currentInfoPopup!=null || infoPopupsPriorityList.Count > 0)
		{
			if(infoPopUpIsVisible == false)
			{
				StartCoroutine(showNextQueuedPopup());
				return true;
			}
			else
			{
				return false;
			}
		}
		
		return false;
	}
	
	public IEnumerator showNextQueuedPopup()
    {
		//first hide the already open one.
        infoPopup.showPopup(false);
        showPopupBackground(false);

        // Waits 0.5 s of real time, so the wait also ends while the time scale is 0.
        var startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < startTime + SHOW_INFO_POPUP_TIME)
        {
            yield return null;
        }
		
		//fade the background and the new popup back to show
		if(currentInfoPopup!=null) 
		{
			// A popup placed in currentInfoPopup before or during the wait takes precedence over
			// the queue head.
			showInfoPopup(true);
            showPopupBackground(true);
			
		}

        else if (infoPopupsPriorityList.Count>0)
        {
			// removing the top popup and show it
			currentInfoPopup = infoPopupsPriorityList[0];
			infoPopupsPriorityList.RemoveAt(0);
			showInfoPopup(true);
            showPopupBackground(true);
        }
        else
        {
			//no popup available anymore, hide it completely
			showInfoPopup(false);
            showPopupBackground(false);
			// Apart from Start, only this branch and the Yes/No handlers clear infoPopUpIsVisible.
			infoPopUpIsVisible = false;
		}
	}


    public void infoPopupYesPressed()
    {
        infoPopUpIsVisible = false;
        // The flag is cleared before the callback runs, so a callback that calls showPopupInQueue
        // can start the next popup.
        infoPopup.callbackIfExist();

	    guiBindings.resumePressed();
		
    }


    public void infoPopupNoPressed()
    {
        infoPopUpIsVisible = false;

        guiBindings.resumePressed();		
    }
	
	/// <summary>
	/// Shows tip popup.
	/// </summary>
	/// <param name='isTimeChallenge'>
	/// Is this a time challange level?
	/// </param>
	/// <param name='closeWithOk'>
	/// Do user has to click "Ok" button to close the popup?
	/// </param>
	/// <param name='text'>
	/// Localized text.
	/// </param>
    /// <param name='autoFadeDuration'>
    /// Fade time.
    /// </param>
	public void showTip(bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration = 0, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		// Time-challenge tips do not use autoFadeDuration; other tips pass it on.
		if(isTimeChallenge)
		{
			tipPopup.showTimeChallengeTip(closeWithOk, text, callbackMethod, args);
		}
		else
		{
			tipPopup.showTip(closeWithOk, text, autoFadeDuration, callbackMethod, args);
		}
	}
	
	public void hideTipPopup()
	{
		tipPopup.hideTip();
	}
	
	public void showUnlockLevelPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		unlockLevelPopup.showLockedDoorPopup(levelToUnlock, levelRequired, starsRequired);
	}
	
	public void hideUnlockLevelPopup()
	{
		unlockLevelPopup.hideLockedDoorPopup();
	}
	
	public void showSocialPopup(string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
	{
		// Only showSocialPopup and hideSocialPopup change the flag that isSocialPopupVisible
		// reads.
		socialPopUpIsVisible = true;
		socialPopup.showPopup(text, showYesNoButtons, showOkButton, reward, rewardInGold);
	}
	
	public void hideSocialPopup()
	{
		socialPopUpIsVisible = false;
		socialPopup.hidePopup();
	}
	
	public bool isSocialPopupVisible() {
		return socialPopUpIsVisible;
	}
	
	public void hideRewardPopup() {
        recordPopup.hideRewardPopup();
    }

    public void showUpgradeCharacterPopup()
    {
        showInfoPopup(false);
        showPopupBackground(false);
        hideTipPopup();

        // Closes the pause popup and its background as well, so only the upgrade panel remains.
        showPause(false, false);

        timeToUpgrade.show();
    }
    public void hideCharacterPopup()
    {
        timeToUpgrade.hide();
    }
}
