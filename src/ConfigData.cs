
/// <summary>
/// Build switches of this Android build; public so the host can change them.
/// </summary>
public static class ConfigData
{
	public static bool ACHIEVEMENTS_ENABLED = true;
	public static bool EVERYPLAY_VISIBLE = true;
	public static bool LEADERBOARDS_ENABLED = true;
	public static bool MULTIPLAYER_ENABLED = true;
	public static bool SKIP_CUSTOMIZATION_FIRST_LAUNCH = true;
	// The asset-bundle loader belongs to the iOS build only.
	public static bool USE_ASSET_BUNDLES = false;
	public static bool USE_CLOUD_LOGIN = true;
}
