using UnityEngine;

/// <summary>
/// Says whether the device can reach the internet.
/// </summary>
public static class ConnectionChecker
{
	public static bool isConnectedToInternet()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
