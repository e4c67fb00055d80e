/// <summary>
/// Reports on the first-purchase special offer.
/// </summary>
public static class FirstOfferAnalytics
{
	public static void specialOfferVerifiedInapp(bool isCheaperInapp, float timeInSeconds)
	{
		AnalyticsController.sendEvent("specialOfferVerifiedInapp", "cheaper", isCheaperInapp, "time", timeInSeconds);
	}
}
