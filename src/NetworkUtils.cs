/*
 * Small networking helpers: linear interpolation on doubles, the current cloud region from the
 * Photon peer as text, and the saved nickname from PlayerPrefs, which defaults to Player.
 */
using UnityEngine;

public static class NetworkUtils {
    public static string NO_PHOTON_CONNECTION_ERROR = "No connection with Photon servers";
    /// <summary>
    /// time is not clamped. For example, x=10 and y=20 give 12.5 at 0.25 and 25 at 1.5.
    /// </summary>
    public static double Lerp(double x, double y, float time){
        return (y - x) * time + x;
    }

    public static string CurrentRegion {
        get { return PhotonNetwork.networkingPeer.CloudRegion.ToString(); }
    }
 
    public static string Nickname {
        get { return PlayerPrefs.GetString("PlayerNickname", "Player"); }
    }
 
}
