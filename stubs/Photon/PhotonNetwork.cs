// Stands in for Photon PUN's PhotonNetwork: the connection, region, ping, players and room, which the host sets.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
	public static NetworkingPeer networkingPeer = new NetworkingPeer();
	public static ServerSettings PhotonServerSettings = new ServerSettings();
	public static PhotonPlayer player = new PhotonPlayer(1, "");
	public static PhotonPlayer[] playerList = new PhotonPlayer[] { player };
	public static Room room;
	static bool connected;

	public static bool connectedAndReady
	{
		get { return connected; }
	}

	public static int GetPing()
	{
		return networkingPeer.RoundTripTime;
	}

	// Connects to the best region stored in PlayerPrefs, else to the first enabled one, and stores it.
	public static bool ConnectToBestCloudServer(string gameVersion)
	{
		string best = PlayerPrefs.GetString("PUNCloudBestRegion");
		// Unlike PUN, no region is pinged. The first enabled flag in enum value order wins, so
		// with the default settings the stored region becomes "eu".
		foreach (CloudRegionFlag flag in System.Enum.GetValues(typeof(CloudRegionFlag)))
		{
			if (best == "" && (PhotonServerSettings.EnabledRegions & flag) != 0) best = flag.ToString();
		}
		if (best == "") return false;
		PlayerPrefs.SetString("PUNCloudBestRegion", best);
		return ConnectToRegion((CloudRegionCode)System.Enum.Parse(typeof(CloudRegionCode), best), gameVersion);
	}

	public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
	{
		networkingPeer.CloudRegion = region;
		// Connected at once, with no network traffic and no callbacks, whereas PUN connects over
		// the network and becomes ready only later.
		connected = true;
		return true;
	}

	// Leaves the server; where it was connected, every object hears OnDisconnectedFromPhoton.
	public static void Disconnect()
	{
		bool wasConnected = connected;
		connected = false;
		room = null;
		playerList = new PhotonPlayer[] { player };
		if (!wasConnected) return;
		HashSet<GameObject> objects = new HashSet<GameObject>();
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
		{
			objects.Add(behaviour.gameObject);
		}
		foreach (GameObject go in objects)
		{
			if (go) go.SendMessage("OnDisconnectedFromPhoton", SendMessageOptions.DontRequireReceiver);
		}
	}

	// For Engine.Reset: back to a fresh, unconnected client.
	internal static void Reset()
	{
		connected = false;
		networkingPeer = new NetworkingPeer();
		PhotonServerSettings = new ServerSettings();
		player = new PhotonPlayer(1, "");
		playerList = new PhotonPlayer[] { player };
		room = null;
	}

	public static bool LeaveRoom()
	{
		room = null;
		playerList = new PhotonPlayer[] { player };
		return true;
	}
}

public class NetworkingPeer
{
	public CloudRegionCode CloudRegion = CloudRegionCode.none;
	public int RoundTripTime;
}

public class ServerSettings
{
	public CloudRegionFlag EnabledRegions = CloudRegionFlag.eu | CloudRegionFlag.us | CloudRegionFlag.asia | CloudRegionFlag.jp | CloudRegionFlag.au;
}

public enum CloudRegionCode
{
	eu = 0,
	us = 1,
	asia = 2,
	jp = 3,
	none = 4,
	au = 5
}

[System.Flags]
public enum CloudRegionFlag
{
	eu = 1,
	us = 2,
	asia = 4,
	jp = 8,
	au = 16
}
