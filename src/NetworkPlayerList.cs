using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Keeps the NetworkPlayer list in step with arrivals and departures. Other components, such as
/// PingChecker, read players directly.
/// </summary>
public class NetworkPlayerList : Photon.PunBehaviour
{
	
	public List<NetworkPlayer> players = new List<NetworkPlayer>();
	
	
	public void RegisterNetworkPlayer(NetworkPlayer player)	{
		players.Add(player);
		BroadcastMessage("OnPlayerRegistered", player, SendMessageOptions.DontRequireReceiver);
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer disconnectedPlayer)
	{

		Debug.LogWarning("Player: " + disconnectedPlayer.name + " left.");
		foreach(NetworkPlayer player in players){
			if(player.photonView.ownerId == disconnectedPlayer.ID){
				// Removing inside foreach works only because the loop breaks right away. Only the
				// first match is removed.
				players.Remove(player);
				break;
			}
		}
	}
	//we have to create this in case the server dies, to avoid error messages
	public override void OnDisconnectedFromPhoton ()
	{
		// Removes every entry other than the local instance, walking backwards so removal is safe.
		for(int i = players.Count - 1; i >= 0; i--){
			if(players[i] != NetworkPlayer.MyInstance){
				players.RemoveAt(i);
			}
		}
	}
	
	public NetworkPlayer GetNetworkPlayerByID(int ownerID){
		foreach(NetworkPlayer player in players){
			if(player.photonView.ownerId == ownerID){
				return player;
			}
		}
		// Returns null when no registered player owns a view with that id.
		return null;
	}
	
	public List<NetworkPlayer> GetNetworkPlayers(){
		// Returns the live list, so changes made by callers affect this component.
		return players;
	}
	
	
	public int NumPlayers {
		get {
			return this.players.Count;
		}
	}
	
}
