/*
 * Tests the automatic kick for high ping. buildRoom sets the kick thresholds, builds the feedback
 * overlay, the connection dialog and the level's controller objects, and fakes a Photon room with
 * a local round-trip time and a fixed average ping for each player. Frames run by Engine.Run let
 * PingChecker average the local ping. Once that average stays over the limit long enough in a
 * qualifying room, the player leaves the room and the dialog shows "ping kick". kicked checks both
 * the message and that the room is gone.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

public class J15_PingKick
{
	// A multiplayer level: the overlay, the error dialog, the flow, the player list with its ping
	// checker, and the room's players, the first of them local.
	static ConnectionDialog buildRoom(int ping, float othersPing, int playerCount, string roomName, bool autokick)
	{
		// Kick rules: a floor of 250, a factor of 2.75 over the others' average, 10 s over the
		// limit before a kick, and a 4 s averaging window.
		MultiplayerConfigData.autokickForPing = autokick;
		MultiplayerConfigData.MinPingToKick = 250;
		MultiplayerConfigData.MinPingAvgFactor = 2.75f;
		MultiplayerConfigData.MinTimeToKick = 10f;
		MultiplayerConfigData.TimeCalculatingAvgPing = 4f;
		MultiplayerGameConfig.RoomName = roomName;

		GameObject feedbackGUI = new GameObject("FeedbackGUI");
		feedbackGUI.AddComponent<InfoFeedbackGUI>().loadingBar = new GameObject("LoadingBar").AddComponent<PanelAnimationInfo>();
		Resources.Add("FeedbackGUI", feedbackGUI);
		new GameObject("InfoFeedback").AddComponent<InfoFeedback>().init();

		GameObject dialogObject = new GameObject("ConnectionDialog");
		dialogObject.AddComponent<PanelAnimationInfo>();
		ConnectionDialog dialog = dialogObject.AddComponent<ConnectionDialog>();
		dialog.MsgLabel = dialogObject.AddComponent<UILabel>();

		GameObject level = new GameObject("Level");
		level.AddComponent<MultiplayerGameflowController>();
		level.AddComponent<NetworkPlayerList>();
		level.AddComponent<PingChecker>();

		PhotonNetwork.Disconnect();
		// The local player has id 1, and so does playerList[0] and the first view's owner, so that
		// NetworkPlayer becomes NetworkPlayer.MyInstance.
		PhotonNetwork.player = new PhotonPlayer(1, "me");
		PhotonNetwork.playerList = new PhotonPlayer[playerCount];
		PhotonNetwork.room = new Room();
		PhotonNetwork.room.playerCount = playerCount;
		// RoundTripTime is the local ping that gets averaged; the other players keep the fixed
		// avgPing set below.
		PhotonNetwork.networkingPeer.RoundTripTime = ping;
		for (int i = 0; i < playerCount; i++)
		{
			PhotonNetwork.playerList[i] = new PhotonPlayer(i + 1, "p" + i);
			GameObject go = new GameObject("Player" + i);
			go.AddComponent<PhotonView>().ownerId = i + 1;
			go.AddComponent<NetworkPlayer>().avgPing = othersPing;
		}
		return dialog;
	}

	static bool kicked(ConnectionDialog dialog)
	{
		return dialog.MsgLabel.text == "ping kick" && PhotonNetwork.room == null;
	}

	[Fact]
	public void J15_PingHighPastKickTimeIsKickedOnce()
	{
		Engine.Reset();
		ConnectionDialog dialog = buildRoom(1000, 100f, 3, null, true);

		// After 10.5 s the local average has reached 1000, but the player has not been kicked yet.
		Engine.Run(10.5f, 0.5f);
		Assert.False(kicked(dialog));
		Assert.Equal(1000f, NetworkPlayer.MyInstance.avgPing);

		// By 30.5 s in total the player is kicked, and the single kickedForPing event shows the
		// kick is reported once even though frames keep running.
		Engine.Run(20f, 0.5f);
		Assert.True(kicked(dialog));
		Assert.True(dialog.GetComponent<PanelAnimationInfo>().isVisible);
		Assert.Single(UnityAnalytics.events, e => e.Key == "kickedForPing");
	}

	// A ping back under the limit ends the streak, so the next one waits the whole kick time again.
	[Fact]
	public void J15_PingBackUnderTheLimitStartsTheWaitAgain()
	{
		Engine.Reset();
		ConnectionDialog dialog = buildRoom(1000, 100f, 3, null, true);
		// The ping is high for 3 s, under the limit for 10 s, then high again, which starts a new
		// streak.
		Engine.Run(3f, 0.5f);
		PhotonNetwork.networkingPeer.RoundTripTime = 10;
		Engine.Run(10f, 0.5f);
		PhotonNetwork.networkingPeer.RoundTripTime = 1000;

		// 6 s into the new streak is still short of the 10 s kick time; 10 more seconds pass it.
		Engine.Run(6f, 0.5f);
		Assert.False(kicked(dialog));
		Engine.Run(10f, 0.5f);
		Assert.True(kicked(dialog));
	}

	// The limit is the others' average ping times 2.75, never below 250.
	[Theory]
	[InlineData(260, 10f, 3, null, true, true)]
	[InlineData(200, 100f, 3, null, true, false)]
	[InlineData(1000, 400f, 3, null, true, false)]
	[InlineData(1000, 100f, 2, null, true, false)]
	[InlineData(1000, 100f, 3, "Friends", true, false)]
	[InlineData(1000, 100f, 3, null, false, false)]
	public void J15_KickOnlyOverLimitInRandomRoomOfThree(int ping, float othersPing, int playerCount, string roomName, bool autokick, bool kick)
	{
		Engine.Reset();
		ConnectionDialog dialog = buildRoom(ping, othersPing, playerCount, roomName, autokick);

		// Cases: 260 is over max(10 × 2.75, 250) = 250, so it kicks; 200 stays under 250; 1000
		// stays under 400 × 2.75 = 1100; two players, a named room ("Friends") or autokick off
		// each prevent the kick.
		Engine.Run(15f, 0.5f);

		Assert.Equal(kick, kicked(dialog));
	}
}
