using UnityEngine;

/// <summary>
/// A player in the room. Each one registers with the scene's NetworkPlayerList; the local one is
/// MyInstance and registers with the PingChecker, which keeps its avgPing. The owner sends avgPing to
/// the others, whose PingChecker compares against it.
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class NetworkPlayer : Photon.PunBehaviour
{
	public static NetworkPlayer MyInstance;

	public float avgPing = 0f;

	void Awake()
	{
		photonView.ObservedComponents.Add(this);
	}

	void Start()
	{
		NetworkPlayerList playerList = Object.FindObjectOfType<NetworkPlayerList>();
		if (playerList != null)
			playerList.RegisterNetworkPlayer(this);

		if (photonView.isMine)
		{
			MyInstance = this;
			PingChecker pingChecker = Object.FindObjectOfType<PingChecker>();
			if (pingChecker != null)
				pingChecker.RegisterPlayer(this);
		}
	}

	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting)
			stream.SendNext(avgPing);
		else
			avgPing = (float)stream.ReceiveNext();
	}
}
