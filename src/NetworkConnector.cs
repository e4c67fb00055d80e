using UnityEngine;

/// <summary>
/// Connects to and disconnects from the Photon cloud for the multiplayer scenes. Kept across scene
/// loads.
/// </summary>
public class NetworkConnector : MonoBehaviour
{
	private static NetworkConnector instance;

	public static NetworkConnector Instance
	{
		get
		{
			if (!instance)
			{
				instance = Object.FindObjectOfType<NetworkConnector>();
				if (!instance)
				{
					instance = new GameObject("NetworkConnector").AddComponent<NetworkConnector>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Connects to the best enabled region (PUN keeps it under "PUNCloudBestRegion").
	/// </summary>
	public void Connect()
	{
		StaticHelpers.Log("Connecting to the best region");
		PhotonNetwork.ConnectToBestCloudServer(MultiplayerConfigData.Version);
	}

	public void Connect(CloudRegionCode region)
	{
		StaticHelpers.Log("Connecting to region " + region.ToString());
		PhotonNetwork.ConnectToRegion(region, MultiplayerConfigData.Version);
	}

	public void Disconnect()
	{
		PhotonNetwork.Disconnect();
	}
}
