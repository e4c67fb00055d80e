
/// <summary>
/// The addresses the game opens and shares on this Android build. The ids are placeholders.
/// </summary>
public static class GlobalURLs
{
	private static string ANDROID_APP_ID = "com.company.game";
	private static string ANDROID_DEVELOPER_ID = "Company";

	public static string FACEBOOK_PAGE = "https://www.facebook.com/000000000000000";
	public static string TWITTER_PAGE = "https://twitter.com/company";
	public static string PROMO_SCREEN_LINK = "https://www.example.com/promo.png";

	public static string getGameLinkWithPlatform()
	{
		return "https://play.google.com/store/apps/details?id=" + ANDROID_APP_ID;
	}

	public static string getOtherGamesLinkWithPlatform()
	{
		return "https://play.google.com/store/apps/developer?id=" + ANDROID_DEVELOPER_ID;
	}
}
