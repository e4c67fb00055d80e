/*
 * Persistent singleton in front of the feedback GUI prefab, which it instantiates in init and
 * reaches through Instance. It forwards popups, loading bars, in-house ads, fraud prompts, special
 * offers and daily bonuses to that InfoFeedbackGUI. Most forwarders use feedbackGUI without a null
 * check, so init must run first. After each scene load it matches the GUI's scale to the scene's
 * GUIRoot and rebuilds its UIPanel. A receiver and method can be registered so that the next close
 * of the feedback popup sends them one message.
 */
using UnityEngine;
using System.Collections;

public class InfoFeedback : MonoBehaviour {

	private static InfoFeedback instance;
	private InfoFeedbackGUI feedbackGUI;

    private GameObject receiver;
    private string method = string.Empty;

	public static InfoFeedback Instance{
		get{
            // When no InfoFeedback has woken yet, this logs and still returns null, and a caller
            // that uses the result then fails.
            if (instance == null)
            {
                Debug.LogError("RewardFeedback, instance does not exist!");
            }
            return instance;
		}
	}

	void Awake(){
        // Keeps this object across scene loads, together with the GUI child that init creates.
        DontDestroyOnLoad(gameObject);
        instance = GetComponent<InfoFeedback>();
    }

    void OnLevelWasLoaded(int level)
    {
        StaticHelpers.Log("feedbackGuiLevelLOaded : " + Application.loadedLevelName);
        // Scenes without a GUIRoot-tagged object leave the GUI unchanged, as does a load before
        // init has created it.
        GameObject guiRoot = GameObject.FindGameObjectWithTag("GUIRoot");
        if (guiRoot != null)
        { 
            if(feedbackGUI != null)
            {
                feedbackGUI.transform.localScale = guiRoot.transform.localScale;
                // The old UIPanel is destroyed and a fresh one is added at depth 31 on every load.
                Destroy(feedbackGUI.GetComponent<UIPanel>());
                feedbackGUI.gameObject.AddComponent<UIPanel>().depth = 31;
            }
        }
    }

	public void init(){
        if (feedbackGUI == null)
        {

            // Because of the null check, repeated init calls reuse the first instance instead of
            // loading the FeedbackGUI resource again.
            GameObject go = Instantiate(Resources.Load("FeedbackGUI", typeof(GameObject))) as GameObject;
            DontDestroyOnLoad(go);
            go.transform.parent = transform;

            feedbackGUI = go.GetComponent<InfoFeedbackGUI>();
        }
	}

    /// <summary>
    /// Only one receiver is held; a second call replaces the first before it is notified.
    /// </summary>
    public void setReceiverOnFeedbackClose(GameObject receiver, string method)
    {
        this.receiver = receiver;
        this.method = method;
    }

    public void showFeedback(string title, int goldValue = 0, int gemValue = 0)
    {
        feedbackGUI.showFeedback(title, goldValue, gemValue);
    }

    public void showLoadingBar()
    {
        feedbackGUI.showLoadingBar();
    }

    public void showLoadingBar(float hideAfterSeconds)
    {
        feedbackGUI.showLoadingBar();
        // The wait below uses realtimeSinceStartup, so the bar hides after real seconds regardless
        // of Time.timeScale.
        StartCoroutine("hideLoadingCoroutine", hideAfterSeconds);
    }
    IEnumerator hideLoadingCoroutine(float afterTime)
    {
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < startTime + afterTime)
        {
            yield return null;
        }
        hideLoading();
    }

    /// <summary>
    /// Checks the internet connection. if yes, send back message "internetConnectionOnMethod" to receiver. else send "internetConnectionOffMethod"
    /// </summary>
    /// <param name="receiver">Receiver.</param>
    /// <param name="loadingTime">Loading time.</param>
    public void checkInternetConnection(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod, float loadingTime = 1)
    {
        StartCoroutine(checkConnectionWithLoadingBar(loadingTime, receiver, internetConnectionOnMethod, internetConnectionOffMethod));
    }
    IEnumerator checkConnectionWithLoadingBar(float time, GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod)
    {
        showLoadingBar();
        // Connectivity is sampled once, before the wait; the loop only keeps the loading bar up
        // for the given time, 1 second by default.
        bool connectionOn = ConnectionChecker.isConnectedToInternet();

        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < startTime + time)
        {
            yield return null;
        }

        if (!connectionOn)
        {
            hideLoading();
            showFeedback(Localization.Get("no internet access"));
            // A null or empty method name skips that callback, so a caller can supply only one of
            // the two methods.
            if (receiver != null && internetConnectionOffMethod != null && internetConnectionOffMethod != string.Empty)
            {
                StaticHelpers.SendCustomMessage(receiver, internetConnectionOffMethod, gameObject);
            }
        }
        else
        {
            hideLoading();
            if (receiver != null && internetConnectionOnMethod != null && internetConnectionOnMethod != string.Empty)
            {
                StaticHelpers.SendCustomMessage(receiver, internetConnectionOnMethod, gameObject);
            }
        }
    }

    public void hideLoading()
    {
        feedbackGUI.hideFeedbackLoading();
    }

    /// <summary>
    /// hides feedback Popup. if "setReceiverOnFeedbackClose" has been called, it will send message to receiver with method as defined in "setReceiverOnFeedbackClose"
    /// </summary>
    public void hideFeedback()
    {
        // The message is sent once, then receiver and method are cleared so later closes do not
        // repeat it.
        if (receiver != null && method != null && method != string.Empty)
        {
            StaticHelpers.SendCustomMessage(receiver, method, gameObject);
            receiver = null;
            method = string.Empty;
        }
        feedbackGUI.hideFeedbackPopup();
    }

    public void showInHouseAd_Interstitial(Texture banner)
    {
        // This forwarder, unlike most, checks for a missing GUI or a null banner and only logs in
        // those cases.
        if(feedbackGUI != null)
        {
            if(banner != null)
            {
                feedbackGUI.showInHouseAd_Interstitial(banner);
            }
            else
            {
                StaticHelpers.Log("Banner IS NULL");
            }
        }
        else
        {
            StaticHelpers.Log("ERROR - FEEDBACK GUI IS NULL : "+ Application.loadedLevelName);
        }
        
    }
    public void showInHouseAd_Banner(Texture banner)
    {
        feedbackGUI.showInHouseAd_Banner(banner);
    }
    public void hideInHouseAd_Interstitial()
    {
        feedbackGUI.hideInHouseAd_Interstitial();
    }
    public void hideInHouseAd_Banner()
    {
        feedbackGUI.hideInHouseAd_Banner();
    }
    public void inHouseAdBannerPressed()
    {
        feedbackGUI.inHouseAdBannerPressed();
    }

    public bool checkIfFeedbackGuiLoaded()
    {
        return feedbackGUI != null;
    }

    public void showFradulentPopup()
    {
        feedbackGUI.showFradulentPopup();
    }
    public void hideFraudulentPopup()
    {
        feedbackGUI.hideFraudulentPopup();
    }
    public void fraudulentPopupYesPressed()
    {
        // The verifier handles the answer first, then the popup is hidden.
        InAppVerifier.Instance.handleYesFraudPopup();
        hideFraudulentPopup();
    }
    public void fraudulentPopupNoPressed()
    {
        InAppVerifier.Instance.handleNoFraudPopup();
        hideFraudulentPopup();
    }

    public void addFirstInappGift()
    {
        feedbackGUI.addFirstInappGift();
    }

    public bool canShowSpecialOfferButton()
    {
        // Returns false before init, so this can be called before the GUI exists.
        if(feedbackGUI != null)
        {
            return feedbackGUI.canShowSpecialOfferButton();
        }
        return false;
    }

    public string getDayPassed()
    {
        return feedbackGUI.getDayPassed();
    }

    public void specialOfferButtonPressed()
    {
        // The in-house banner is hidden before the special offer opens.
        hideInHouseAd_Banner();
        feedbackGUI.specialOfferButtonPressed();
    }

    public bool isSpecialOfferVisible()
    {
        return feedbackGUI.isSpecialOfferVisible();
    }

    public void showDailyBonus(int day)
    {
        feedbackGUI.showDailyBonus(day);
    }
}
