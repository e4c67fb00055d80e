using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Samples the local ping once per second after registration and kicks the local player when its
/// rolling average stays above a limit derived from the other players' averages.
/// </summary>
public class PingChecker : MonoBehaviour
{
	private NetworkPlayer player;
	private NetworkPlayerList playerList;
	public ConnectionDialog connectionDialog;
	public List<GameObject> objectsToDisableOnKick;

	[Serializable]
	public class PingRegistry
	{
		public float ping;
		public float time;
		public PingRegistry (float p, float t)
		{
			ping = p;
			time = t;
		}
	}
			
	public List<PingRegistry> pings = new List<PingRegistry> ();

	public float totalTime = 0f;
	public float timePingExceededTheLimit = 0f;
	public bool pingOverLimit = false;

	
	private float limit = 9999f;



	public float TEST_limit = 0f;
	public float TEST_average = 0f;




	private void Awake ()
	{
		connectionDialog = UnityEngine.Object.FindObjectOfType<ConnectionDialog> ();
	}


	/// <summary>
	/// Polling starts only if auto-kick is enabled at registration. Each tick checks the flag
	/// again, so the server can switch it off later.
	/// </summary>
	public void RegisterPlayer (NetworkPlayer newPlayer)
	{
		player = newPlayer;
		playerList = UnityEngine.Object.FindObjectOfType<NetworkPlayerList> (); 

		if (MultiplayerConfigData.autokickForPing)
			InvokeRepeating ("checkPingAndRemovePlayerIfNeeded", 1, 1);
	}

	private void checkPingAndRemovePlayerIfNeeded ()
	{
		//drop kick if server says so
		if (!MultiplayerConfigData.autokickForPing)
			return;


		//add ping to ping record array
		addPing (PhotonNetwork.GetPing ());


		//get average ping
		player.avgPing = getAvgPing ();
		//check to see if it's higher than the limit which is a factor of the averag ping of every other player in the room
		if (checkIfPingHigherThanLimit (player.avgPing) && PhotonNetwork.playerList.Length > 2) { //if its the second player in the match just stay

			//if the ping has been over the limit for x seconds
			if (pingOverLimit) {
			//if we are over the limit for more time than it is specified by server, kick
				if (Time.realtimeSinceStartup > timePingExceededTheLimit + MultiplayerConfigData.MinTimeToKick) {
				//but not on end game screen
					if (MultiplayerGameConfig.RoomName == null) {
						kick ();
				}
				}
		} else {	//else we just check that
			// This is the first tick over the limit, so it marks the start of the streak. The kick
			// waits MinTimeToKick seconds from this moment.
			pingOverLimit = true;
			timePingExceededTheLimit = Time.realtimeSinceStartup;
			}
		} else {
			// Back under the limit, or two players or fewer: the next streak starts anew.
			pingOverLimit = false;
		}
		
	}


	private void kick ()
	{
		// Stops the repeating check so the kick is reported and handled only once.
		CancelInvoke ();

		StaticHelpers.Log ("KICK");

		//report kick
		MultiplayerPrefsAndReporting.kickedForPing (PhotonNetwork.GetPing (), NetworkUtils.CurrentRegion, getAvgPing ());


		MultiplayerGameflowController gameflow = UnityEngine.Object.FindObjectOfType<MultiplayerGameflowController> ();
		if (gameflow != null)
			gameflow.quitWithError (Localization.Get ("ping kick"));
	}





	/// <summary>
	/// Keeps only samples within TimeCalculatingAvgPing seconds of the newest. With a 10 s window
	/// and one sample per second, 11 samples remain.
	/// </summary>
	private void addPing (float ping)
	{
		//add
		pings.Add (new PingRegistry (ping,Time.realtimeSinceStartup));
		//get time
		totalTime = pings [(pings.Count - 1)].time - pings [0].time;
		// Allows at most 50 removals per call, and at least one sample is always kept.
		int securityCounter = 50;
		//remove oldest, then check again
		while (totalTime > MultiplayerConfigData.TimeCalculatingAvgPing && securityCounter > 0 && pings.Count > 1) {
			pings.RemoveAt (0);
			totalTime = pings [(pings.Count - 1)].time - pings [0].time;
		

			securityCounter--;
		}
	}

	private float getAvgPing ()
	{
		// With no samples yet, falls back to the live ping.
		if (pings.Count < 1)
			return PhotonNetwork.GetPing ();


		float sum = 0f;
		for (int i = 0; i < pings.Count; i++) {
			sum += pings [i].ping;
		}

		return sum / pings.Count;
	}

	private float getPingLimit ()
	{
		// The limit is the others' average times MinPingAvgFactor, never below MinPingToKick. For
		// example, an average of 100, a factor of 3 and a floor of 250 give 300.
		limit = Mathf.Max (getAverageRoomPing () * MultiplayerConfigData.MinPingAvgFactor, MultiplayerConfigData.MinPingToKick);
		TEST_limit = limit;
		return limit;
	}


	private float getAverageRoomPing ()
	{


		float ping = 0f;
		// The count includes the local entry, which is skipped in the sum, so the divisor is one
		// less. When alone, 9999 / 1 makes the limit effectively unreachable.
		int count = playerList.players.Count;
		//if 1 player means im alone (we need an avg ping result but there are no players to count i player is me)
		if (count > 1) {
			for (int i = 0; i < count; i++) {

				if (!playerList.players [i].photonView.isMine) {
					ping += playerList.players [i].avgPing;
				}
			}
		} else {
			ping = 9999f;
		}
			if (count > 1)
				count--;

			TEST_average = ping / count;
			return ping / count;
		
	}


	private bool checkIfPingHigherThanLimit (float ping)
	{
		limit = getPingLimit ();


		return ping > limit;
	}







}
