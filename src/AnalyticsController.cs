/*
 * sendEvent is the single path to UnityAnalytics. Every report method passes its event name
 * followed by alternating keys and values, and sendEvent turns these into the dictionary a custom
 * event needs. levelName gives level reports the string form of a LevelParams. No state is kept
 * between calls.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

/// <summary>
/// The game's reports: each one becomes a single analytics event named after the report, with
/// the values it is given.
/// </summary>
public static class AnalyticsController
{
	/// <summary>
	/// Sends one event; keysAndValues holds name, value, name, value...
	/// </summary>
	public static void sendEvent(string eventName, params object[] keysAndValues)
	{
		// A new dictionary is built for each event, so values never carry over from one event to
		// the next.
		Dictionary<string, object> values = new Dictionary<string, object>();
		// Reads the array in pairs; an odd last item is dropped, so ("a", 1, "b") sends only a =
		// 1.
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
		{
			// Each key must be a string or the cast throws; a repeated key keeps its last value.
			values[(string)keysAndValues[i]] = keysAndValues[i + 1];
		}
		UnityAnalytics.CustomEvent(eventName, values);
	}

	/// <summary>
	/// A null level is reported as "none" rather than failing in makeString.
	/// </summary>
	public static string levelName(LevelParams level)
	{
		return level == null ? "none" : level.makeString();
	}

	/// <summary>
	/// The price is sent in both currencies, one of which is usually 0.
	/// </summary>
	public static void reportBuy(string category, string itemName, int gold, int gems)
	{
		sendEvent("reportBuy", "category", category, "name", itemName, "gold", gold, "gems", gems);
	}

	public static void reportBuyCat(string category, int number)
	{
		sendEvent("reportBuyCat", "category", category, "number", number);
	}

	public static void reportBuyFullClicked(string scene)
	{
		sendEvent("reportBuyFullClicked", "scene", scene);
	}

	public static void reportEveryplayReplayClicked(string scene)
	{
		sendEvent("reportEveryplayReplayClicked", "scene", scene);
	}

	public static void reportFacebookClicked(string scene)
	{
		sendEvent("reportFacebookClicked", "scene", scene);
	}

	public static void reportFacebookShareClicked(string scene)
	{
		sendEvent("reportFacebookShareClicked", "scene", scene);
	}

	public static void reportFacebookShareRewarded(string scene)
	{
		sendEvent("reportFacebookShareRewarded", "scene", scene);
	}

	public static void reportFacebookShareSuccess(string scene)
	{
		sendEvent("reportFacebookShareSuccess", "scene", scene);
	}

	public static void reportTwitterClicked(string scene)
	{
		sendEvent("reportTwitterClicked", "scene", scene);
	}

	public static void reportTwitterShareClicked(string scene)
	{
		sendEvent("reportTwitterShareClicked", "scene", scene);
	}

	/// <summary>
	/// verified tells whether the first in-app purchase passed verification.
	/// </summary>
	public static void reportFirstInapp(string inappName, bool verified)
	{
		sendEvent("reportFirstInapp", "name", inappName, "verified", verified);
	}

	public static void reportHacker(bool isHacker, bool firstTime, bool fromInapp)
	{
		sendEvent("reportHacker", "isHacker", isHacker, "firstTime", firstTime, "fromInapp", fromInapp);
	}

	public static void reportPurchaseSuccessful(bool loggedIn, bool isEmail)
	{
		sendEvent("reportPurchaseSuccessful", "loggedIn", loggedIn, "isEmail", isEmail);
	}

	/// <summary>
	/// The yes flag goes under the key "yes", not under the parameter's name.
	/// </summary>
	public static void reportRater(bool yesClicked, int askedCount, bool fromMulti)
	{
		sendEvent("reportRater", "yes", yesClicked, "askedCount", askedCount, "fromMulti", fromMulti);
	}

	public static void reportScore(string level, int score, string catName, bool timeChallenge)
	{
		sendEvent("reportScore", "level", level, "score", score, "cat", catName, "timeChallenge", timeChallenge);
	}

	/// <summary>
	/// record and previousRecord let a new best score be compared with the one it replaced.
	/// </summary>
	public static void reportScoreAdvanced(string level, int score, string catName, bool record, int previousRecord, int timeChallengesFinished)
	{
		sendEvent("reportScoreAdvanced", "level", level, "score", score, "cat", catName, "record", record,
		          "previousRecord", previousRecord, "timeChallengesFinished", timeChallengesFinished);
	}

	public static void reportStarsAchieved(string level, int stars, int timeChallengesFinished)
	{
		sendEvent("reportStarsAchieved", "level", level, "stars", stars, "timeChallengesFinished", timeChallengesFinished);
	}

	public static void reportStarsAttempt(string level, int stars, int timeChallengesFinished, bool achieved)
	{
		sendEvent("reportStarsAttempt", "level", level, "stars", stars, "timeChallengesFinished", timeChallengesFinished, "achieved", achieved);
	}

	public static void reportTimeChallenge(string level, bool finished, int count)
	{
		sendEvent("reportTimeChallenge", "level", level, "finished", finished, "count", count);
	}

	public static void reportTimeChallengeGA(string level, bool started, bool starAchieved, int score)
	{
		sendEvent("reportTimeChallengeGA", "level", level, "started", started, "starAchieved", starAchieved, "score", score);
	}

	/// <summary>
	/// The verification reports share the keys id, iteration, cost, loggedIn and isEmail, so
	/// attempts, timeouts and errors of one purchase line up.
	/// </summary>
	public static void reportVerificationAttempt(string inappID, int iteration, int cost, bool loggedIn, bool isEmail)
	{
		sendEvent("reportVerificationAttempt", "id", inappID, "iteration", iteration, "cost", cost, "loggedIn", loggedIn, "isEmail", isEmail);
	}

	public static void reportVerificationTimeout(string inappID, int iteration, int cost, bool loggedIn, bool isEmail)
	{
		sendEvent("reportVerificationTimeout", "id", inappID, "iteration", iteration, "cost", cost, "loggedIn", loggedIn, "isEmail", isEmail);
	}

	/// <summary>
	/// status and reason are the backend's error codes, sent unchanged.
	/// </summary>
	public static void reportVerificationError(string inappID, int errorStatus, int reasonCode, int iteration, int cost, bool loggedIn, bool isEmail)
	{
		sendEvent("reportVerificationError", "id", inappID, "status", errorStatus, "reason", reasonCode, "iteration", iteration,
		          "cost", cost, "loggedIn", loggedIn, "isEmail", isEmail);
	}

	/// <summary>
	/// The store receipt string is sent as an event value along with price, scene and cost.
	/// </summary>
	public static void reportVerifiedInapp(string inappName, int cost, string scene, float price, int iteration, bool loggedIn, bool isEmail, string receipt)
	{
		sendEvent("reportVerifiedInapp", "name", inappName, "cost", cost, "scene", scene, "price", price, "iteration", iteration,
		          "loggedIn", loggedIn, "isEmail", isEmail, "receipt", receipt);
	}

	/// <summary>
	/// Carries the same error codes as reportVerificationError, plus the price and scene of the
	/// purchase that was marked as fraud.
	/// </summary>
	public static void reportVerifiedFraud(string inappID, int cost, string scene, float price, int errorStatus, int reasonCode, int iteration, bool loggedIn, bool isEmail)
	{
		sendEvent("reportVerifiedFraud", "id", inappID, "cost", cost, "scene", scene, "price", price, "status", errorStatus,
		          "reason", reasonCode, "iteration", iteration, "loggedIn", loggedIn, "isEmail", isEmail);
	}
}
