/*
 * Tests the networked components. NetworkGameStateMachine, NetworkTimer and NetworkPlayer pass
 * their state through PhotonView serialization. NetworkPlayerList registers and removes players.
 * NetworkAnimationManager plays animations locally and, for its owner, forwards them by RPC.
 * NetworkAnalyticsHelper reports room events. resetPhoton makes the local player id 1, so views
 * owned by 1 count as local. Receiver records the messages the components send, so the tests can
 * count them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

public class J16_NetworkSync
{
	/// <summary>
	/// Records the messages sent to its object: each state transition, each timer completion and
	/// each player registration.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public List<NetworkGameStateTransition> transitions = new List<NetworkGameStateTransition>();
		public int timerCompletes;
		public int playersRegistered;
		void OnGameStateChanged(NetworkGameStateTransition t) { transitions.Add(t); }
		void OnNetworkTimerComplete() { timerCompletes++; }
		void OnPlayerRegistered(NetworkPlayer p) { playersRegistered++; }
	}

	/// <summary>
	/// Builds a view with the given owner carrying the timer, the state machine, a NetworkPlayer
	/// and a Receiver; owner 1 is the local player.
	/// </summary>
	static GameObject view(int owner)
	{
		GameObject go = new GameObject("View" + owner);
		go.AddComponent<PhotonView>().ownerId = owner;
		go.AddComponent<NetworkTimer>();
		go.AddComponent<NetworkGameStateMachine>();
		go.AddComponent<NetworkPlayer>();
		go.AddComponent<Receiver>();
		return go;
	}

	// What PUN does for an owned view: writes its observed components, then reads them into the copy.
	static void sync(GameObject from, GameObject to)
	{
		// One stream is filled by the first object's observed components in order, then switched
		// to reading so the second object's components read the same values back; this only lines
		// up if both objects list their observed components in the same order.
		PhotonStream stream = new PhotonStream(true);
		foreach (GameObject go in new GameObject[] { from, to })
		{
			foreach (Component c in go.GetComponent<PhotonView>().ObservedComponents)
				c.GetType().GetMethod("OnPhotonSerializeView").Invoke(c, new object[] { stream, new PhotonMessageInfo() });
			stream.isWriting = false;
		}
	}

	static void resetPhoton()
	{
		PhotonNetwork.Disconnect();
		PhotonNetwork.player = new PhotonPlayer(1, "me");
		PhotonNetwork.networkingPeer = new NetworkingPeer();
	}

	[Fact]
	public void J16_StateTimerAndPingSyncToOthers()
	{
		Engine.Reset();
		resetPhoton();
		GameObject mine = view(1);
		GameObject copy = view(2);
		NetworkTimer timer = mine.GetComponent<NetworkTimer>();
		NetworkTimer copyTimer = copy.GetComponent<NetworkTimer>();

		// Setting Playing twice gives one transition, from WaitingForPlayers; setting the current
		// state again is not reported.
		mine.GetComponent<NetworkGameStateMachine>().CurrentState = NetworkGameState.Playing;
		mine.GetComponent<NetworkGameStateMachine>().CurrentState = NetworkGameState.Playing;
		mine.GetComponent<NetworkPlayer>().avgPing = 120f;
		timer.StartTimer(3f);
		// The copy's own 9 s start is overwritten by the sync, which carries the owner's 3 s
		// duration and 1 s elapsed.
		copyTimer.StartTimer(9f);
		Engine.Run(1f, 0.25f);
		sync(mine, copy);

		foreach (GameObject go in new GameObject[] { mine, copy })
		{
			NetworkGameStateTransition t = Assert.Single(go.GetComponent<Receiver>().transitions);
			Assert.Equal(NetworkGameState.WaitingForPlayers, t.PreviousState);
			Assert.Equal(NetworkGameState.Playing, go.GetComponent<NetworkGameStateMachine>().CurrentState);
		}
		Assert.Equal(1f, copyTimer.ElapsedTime);
		Assert.Equal(3f, copyTimer.Duration);
		Assert.Equal(120f, copy.GetComponent<NetworkPlayer>().avgPing);

		// Three seconds later the owner's timer stops at its 3 s duration and completes once,
		// while the copy stays at the synced 1 s and never completes, so a timer it does not own
		// does not advance by itself.
		Engine.Run(3f, 0.25f);
		Assert.Equal(1f, copyTimer.ElapsedTime);
		Assert.Equal(3f, timer.ElapsedTime);
		Assert.Equal(1, mine.GetComponent<Receiver>().timerCompletes);
		Assert.Equal(0, copy.GetComponent<Receiver>().timerCompletes);
	}

	[Fact]
	public void J16_PlayersRegisteredAndRemoved()
	{
		Engine.Reset();
		resetPhoton();
		GameObject listObject = new GameObject("PlayerList");
		NetworkPlayerList list = listObject.AddComponent<NetworkPlayerList>();
		listObject.AddComponent<Receiver>();
		// Four players with ids 1 to 4; the Step afterwards lets each one register with the list.
		for (int i = 1; i <= 4; i++)
		{
			GameObject go = new GameObject("Player" + i);
			go.AddComponent<PhotonView>().ownerId = i;
			go.AddComponent<NetworkPlayer>();
		}
		Engine.Step(0.1f);

		Assert.Equal(4, list.NumPlayers);
		Assert.Equal(4, listObject.GetComponent<Receiver>().playersRegistered);
		// Id 1 matches PhotonNetwork.player, so that entry is the local instance.
		Assert.Same(list.GetNetworkPlayerByID(1), NetworkPlayer.MyInstance);

		// Player 2's disconnect message removes exactly that entry and leaves three.
		listObject.SendMessage("OnPhotonPlayerDisconnected", new PhotonPlayer(2, "p2"));
		Assert.Null(list.GetNetworkPlayerByID(2));
		Assert.Equal(3, list.NumPlayers);

		// Losing the Photon connection removes every remote player and keeps only the local one.
		list.OnDisconnectedFromPhoton();
		Assert.Same(NetworkPlayer.MyInstance, Assert.Single(list.players));
	}

	/// <summary>
	/// Owner 1 is local and sends two RPCs, jump then walk; owner 2 is remote and sends none, but
	/// still plays both animations locally.
	/// </summary>
	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 0)]
	public void J16_AnimationPlayedAndSentToOthersOnce(int owner, int sent)
	{
		Engine.Reset();
		resetPhoton();
		GameObject cat = new GameObject("Cat");
		PhotonView view = cat.AddComponent<PhotonView>();
		view.ownerId = owner;
		Animation anim = cat.AddComponent<Animation>();
		anim.AddClip(new AnimationClip(), "jump");
		anim.AddClip(new AnimationClip(), "walk");
		NetworkAnimationManager manager = cat.AddComponent<NetworkAnimationManager>();
		manager.jumpAnimation = "jump";
		manager.walkAnimation = "walk";

		manager.playJumpAnimation();
		Assert.True(anim.IsPlaying("jump"));
		manager.playWalkAnimation(2f, 4f);
		// The walk speed comes out as 0.5 for the arguments 2 and 4.
		Assert.Equal(0.5f, anim["walk"].speed);

		Assert.Equal(sent, view.sentRPCs.Count);
		if (sent > 0)
		{
			Assert.Equal("playJumpAnimation", view.sentRPCs[0].methodName);
			Assert.Equal(PhotonTargets.Others, view.sentRPCs[1].target);
			// The walk RPC goes to Others with the original arguments, not the computed speed.
			Assert.Equal(new object[] { 2f, 4f }, view.sentRPCs[1].parameters);
		}
	}

	/// <summary>
	/// Cases: with no room name (quick play), a failed random join before the room leads to the
	/// create-success event, otherwise the join-success event; with the room "Friends", Create
	/// picks the custom create or join event.
	/// </summary>
	[Theory]
	[InlineData(null, false, true, "quickPlayClicked_OnCreateRoomSuccess")]
	[InlineData(null, false, false, "quickPlayClicked_OnJoinRoomSuccess")]
	[InlineData("Friends", true, false, "createCustomGame_success")]
	[InlineData("Friends", false, false, "joinCustomGame_success")]
	public void J16_RoomEventsReported(string roomName, bool create, bool randomFailed, string joinedEvent)
	{
		Engine.Reset();
		resetPhoton();
		MultiplayerGameConfig.RoomName = roomName;
		MultiplayerGameConfig.Create = create;
		PlayerPrefs.SetString("PlayerNickname", "Kitty");
		NetworkConnector.Instance.Connect(CloudRegionCode.jp);
		NetworkAnalyticsHelper helper = NetworkAnalyticsHelper.Instance;
		helper.TryRandom(new LevelParams(PrefsKeys.LevelType.Garden, 1));
		// A failed random join (code 32760) adds the join-failed and try-to-create events before
		// the joined event.
		if (randomFailed)
			helper.SendMessage("OnPhotonRandomJoinFailed", new object[] { 32760, "No match found" });

		PhotonNetwork.room = new Room();
		PhotonNetwork.room.playerCount = 1;
		// Room property C0 holds the level, which the last event reports under "level".
		PhotonNetwork.room.customProperties["C0"] = "House_3_0";
		helper.SendMessage("OnJoinedRoom");
		helper.LevelLoaded();
		PhotonNetwork.room.playerCount = 2;
		helper.SendMessage("OnPhotonPlayerConnected", PhotonNetwork.player);
		// The connect message is sent twice, but firstPersonJoinedRoomCreatedByMe appears once in
		// the expected list.
		helper.SendMessage("OnPhotonPlayerConnected", PhotonNetwork.player);

		List<string> names = new List<string>();
		foreach (KeyValuePair<string, IDictionary<string, object>> e in UnityAnalytics.events)
			names.Add(e.Key);
		List<string> expected = new List<string>();
		if (randomFailed)
			expected.AddRange(new string[] { "quickPlayClicked_OnJoinRoomFailed", "quickPlayClicked_tryToCreateRoom" });
		expected.AddRange(new string[] { joinedEvent, "multiplayerLevelLoaded", "firstPersonJoinedRoomCreatedByMe" });
		Assert.Equal(expected, names);
		IDictionary<string, object> joined = UnityAnalytics.events[names.IndexOf(joinedEvent)].Value;
		// The joined event carries the region passed to Connect and the nickname stored in
		// PlayerPrefs.
		Assert.Equal("jp", joined["region"]);
		Assert.Equal("Kitty", joined["nickname"]);
		Assert.Equal("House_3_0", UnityAnalytics.events[names.Count - 1].Value["level"]);
	}
}
