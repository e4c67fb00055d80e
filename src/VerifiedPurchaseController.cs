/*
 * Handles each outcome of a purchase verification attempt, turning it into analytics reports and
 * stored purchase counters. Every handler receives the login state and the store key, and the key
 * is resolved through InAppValues for cost, name and rewards. A verified purchase updates the
 * PrefsKeysMain totals and disables ads, and a fraud result can mark the player as a hacker
 * through HackerDetector.
 */
using UnityEngine;

public static class VerifiedPurchaseController
{
	public static void PurchaseSuccessfull(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID)
	{
		AnalyticsController.reportPurchaseSuccessful(isLoggedInToBrainCloud, isEmail);
	}

	public static void TryVerify(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID, string inappID, int verifyIterationForThisInapp)
	{
		// The cost is rounded to whole dollars for analytics, e.g. 4.99 becomes 5, and an unknown
		// key gives 0.
		AnalyticsController.reportVerificationAttempt (inappID, verifyIterationForThisInapp, Mathf.RoundToInt(InAppValues.getCost (inappID)), isLoggedInToBrainCloud, isEmail);
	}

	public static void NoResponseTimeout(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID, string inappID, int verifyIterationForThisInapp)
	{
        UnverifiedInapp(isLoggedInToBrainCloud, isEmail, emailOrID, inappID, verifyIterationForThisInapp, true);
        AnalyticsController.reportVerificationTimeout (inappID, verifyIterationForThisInapp, Mathf.RoundToInt(InAppValues.getCost (inappID)), isLoggedInToBrainCloud, isEmail);
	}

	public static void VerificationError(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID, string inappID, int verifyIterationForThisInapp, int errorStatus, int reasonCode, bool isKnownError, bool hasGivenResources)
	{
        // Only known errors go through UnverifiedInapp, but every error is reported below.
        if (isKnownError)
        {
            UnverifiedInapp(isLoggedInToBrainCloud, isEmail, emailOrID, inappID, verifyIterationForThisInapp, true);
        }
        AnalyticsController.reportVerificationError (inappID, errorStatus, reasonCode, verifyIterationForThisInapp, Mathf.RoundToInt(InAppValues.getCost (inappID)), isLoggedInToBrainCloud, isEmail);
	}

	public static void VerifiedInapp(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID, string inappID, string receipt, int verifyIterationForThisInapp, bool hasGivenResources, 
		bool isFromFirstOffer = false, bool isCheaperInapp = true, float timeInSeconds = 0)
	{
		StaticHelpers.Log("REPORT1. VERIFIED INAPP");
		Debug.Log("try report verified in app "+inappID);
		string inapp_name = InAppValues.getName (inappID);
		float inapp_cost = InAppValues.getCost (inappID);
		int goldGiven = InAppValues.getGold (inappID);
		int gemsGiven = InAppValues.getGems (inappID);

		// This count is read before addinapsVerifiedBought below, so the first-purchase report is
		// sent only while the stored count is still 0.
		if(PrefsKeysMain.getinapsVerifiedBought(0) == 0){
			AnalyticsController.reportFirstInapp(inapp_name, true);
		}
		PrefsKeysMain.setAdsEnabled(false);

		PrefsKeysMain.addinapsVerifiedBought (1);
		PrefsKeysMain.setLastinappVerifiedValue (inapp_cost);
		PrefsKeysMain.addinapsVerifiedValue (inapp_cost);
		PrefsKeysMain.setPurchaseMadeSinceLastInappVerified (false);
		PrefsKeysMain.setPurchaseMadeSinceLastInapp(false);
		// Stores the total play time at verification, taken from the same counter HackerDetector
		// checks.
		PrefsKeysMain.setLastinappVerifiedGameplayTime (PrefsKeysMain.getTotalTimePlayed ());

		// The cost goes out twice, rounded to an int and as the exact float, e.g. 19.99 as 20 and
		// 19.99.
		AnalyticsController.reportVerifiedInapp(inapp_name, Mathf.RoundToInt(inapp_cost), Application.loadedLevelName, inapp_cost, verifyIterationForThisInapp, isLoggedInToBrainCloud, isEmail, receipt);

		if (isFromFirstOffer) {
			FirstOfferAnalytics.specialOfferVerifiedInapp (isCheaperInapp, timeInSeconds);
		}
	}

	public static void UnverifiedInapp(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID, string inappID, int verifyIterationForThisInapp, bool hasGivenResources){
	}

	public static void VerifiedFraud(bool isLoggedInToBrainCloud, bool isEmail, string emailOrID, string inappID, int verifyIterationForThisInapp, int errorStatus, int reasonCode, bool hasGivenResources){
        AnalyticsController.reportVerifiedFraud(inappID, Mathf.RoundToInt (InAppValues.getCost (inappID)), Application.loadedLevelName, InAppValues.getCost (inappID), errorStatus, reasonCode, verifyIterationForThisInapp, isLoggedInToBrainCloud, isEmail);
        // The fraud report above is sent whatever this flag holds; fromInapp true separates this
        // path from the balance-based detection in HackerDetector.
        if (VerifiedPurchaseConfigData.FRAUD_MARK_AS_HACKER)
        {
            HackerDetector.setPlayerIsHacker(true);
        }
	}
}
