/// <summary>
/// Reports on asset bundle downloads: start, finish and error, with the time they took.
/// </summary>
public static class AssetBundleAnalytics
{
	public static void reportBundleDownloadStarted(string bundleName)
	{
		AnalyticsController.sendEvent("reportBundleDownloadStarted", "bundle", bundleName);
	}

	public static void reportBundleDownloadFinished(string bundleName, float time)
	{
		AnalyticsController.sendEvent("reportBundleDownloadFinished", "bundle", bundleName, "time", time);
	}

	public static void reportBundleDownloadError(string bundleName, float time, string error)
	{
		AnalyticsController.sendEvent("reportBundleDownloadError", "bundle", bundleName, "time", time, "error", error);
	}
}
