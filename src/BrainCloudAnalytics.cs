/// <summary>
/// Reports on the backend account: each try, success and error of sign-in, upgrade, merge and log out.
/// </summary>
public static class BrainCloudAnalytics
{
	public static void reportAuthenticateTry()
	{
		AnalyticsController.sendEvent("reportAuthenticateTry");
	}

	public static void reportAuthenticateSuccess()
	{
		AnalyticsController.sendEvent("reportAuthenticateSuccess");
	}

	public static void reportAuthenticateError(int statusCode, int reasonCode)
	{
		// The status and reason codes come from the backend error and are sent unchanged.
		AnalyticsController.sendEvent("reportAuthenticateError", "status", statusCode, "reason", reasonCode);
	}

	/// <summary>
	/// The email reports mirror the basic sign-in trio of try, success and error with its own event
	/// names.
	/// </summary>
	public static void reportAuthenticateEmailTry()
	{
		AnalyticsController.sendEvent("reportAuthenticateEmailTry");
	}

	public static void reportAuthenticateEmailSuccess()
	{
		AnalyticsController.sendEvent("reportAuthenticateEmailSuccess");
	}

	public static void reportAuthenticateEmailError(int statusCode, int reasonCode)
	{
		AnalyticsController.sendEvent("reportAuthenticateEmailError", "status", statusCode, "reason", reasonCode);
	}

	public static void reportUpgradeAccountTry()
	{
		AnalyticsController.sendEvent("reportUpgradeAccountTry");
	}

	public static void reportUpgradeAccountSuccess()
	{
		AnalyticsController.sendEvent("reportUpgradeAccountSuccess");
	}

	/// <summary>
	/// Upgrade and merge errors use the same status and reason keys as sign-in errors.
	/// </summary>
	public static void reportUpgradeAccountError(int statusCode, int reasonCode)
	{
		AnalyticsController.sendEvent("reportUpgradeAccountError", "status", statusCode, "reason", reasonCode);
	}

	public static void reportMergeAccountTry()
	{
		AnalyticsController.sendEvent("reportMergeAccountTry");
	}

	public static void reportMergeAccountSuccess()
	{
		AnalyticsController.sendEvent("reportMergeAccountSuccess");
	}

	public static void reportMergeAccountError(int statusCode, int reasonCode)
	{
		AnalyticsController.sendEvent("reportMergeAccountError", "status", statusCode, "reason", reasonCode);
	}

	/// <summary>
	/// Only the try is reported for logout; this class has no success or error event for it.
	/// </summary>
	public static void reportLogoutTry()
	{
		AnalyticsController.sendEvent("reportLogoutTry");
	}
}
