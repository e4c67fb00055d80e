/// <summary>
/// Reports on the multiplayer menus.
/// </summary>
public static class MultiplayerAnalyticsController
{
	public static void reportRegionSwitchedClicked(string fromRegion, string toRegion)
	{
		AnalyticsController.sendEvent("reportRegionSwitchedClicked", "from", fromRegion, "to", toRegion);
	}
}
