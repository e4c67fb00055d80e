/// <summary>
/// Reports on the multiplayer flow (menu clicks, quick play, custom games, level load and exit,
/// kicks), and counts the multiplayer games started and the time played in the prefs.
/// </summary>
public static class MultiplayerPrefsAndReporting
{
	/// <summary>
	/// Sends eventName with ten common values first, as five name/value pairs for connected,
	/// region, ping, nickname and time, followed by the caller's extra pairs in order. For
	/// quickPlayClicked_OnJoinRoomFailed that is 10 + 4 = 14 values, ending with "message",
	/// message, "code", code.
	/// </summary>
	private static void send(string eventName, bool connected, string region, int ping, string nickname, float time, params object[] more)
	{
		object[] common = new object[] { "connected", connected, "region", region, "ping", ping, "nickname", nickname, "time", time };
		// values is sized for both arrays, so copying common at offset 0 and more at common.Length
		// places them back to back without overlap. When a caller passes no extras, only the
		// common ten are left.
		object[] values = new object[common.Length + more.Length];
		common.CopyTo(values, 0);
		more.CopyTo(values, common.Length);
		AnalyticsController.sendEvent(eventName, values);
	}

	/// <summary>
	/// The menu-click events carry only their name and no values.
	/// </summary>
	public static void singleplayerClicked()
	{
		AnalyticsController.sendEvent("singleplayerClicked");
	}

	public static void multiplayerClicked()
	{
		AnalyticsController.sendEvent("multiplayerClicked");
	}

	public static void multiplayerTutorialYesClicked()
	{
		AnalyticsController.sendEvent("multiplayerTutorialYesClicked");
	}

	public static void multiplayerTutorialNoClicked()
	{
		AnalyticsController.sendEvent("multiplayerTutorialNoClicked");
	}

	/// <summary>
	/// The kick events bypass send, so they carry only the pairs listed here and none of connected
	/// or nickname; kickedForIdle adds its own time pair, kickedForPing has none.
	/// </summary>
	public static void kickedForIdle(int ping, string region, float avgPing, float time)
	{
		AnalyticsController.sendEvent("kickedForIdle", "ping", ping, "region", region, "avgPing", avgPing, "time", time);
	}

	public static void kickedForPing(int ping, string region, float avgPing)
	{
		AnalyticsController.sendEvent("kickedForPing", "ping", ping, "region", region, "avgPing", avgPing);
	}

	/// <summary>
	/// This event also bypasses send. Like every level-bearing event here, it reports the level as
	/// the name AnalyticsController.levelName gives it.
	/// </summary>
	public static void firstPersonJoinedRoomCreatedByMe(string region, float avgPing, float time, LevelParams level, bool random, bool isPrivate, bool timeChallenge)
	{
		AnalyticsController.sendEvent("firstPersonJoinedRoomCreatedByMe", "region", region, "avgPing", avgPing, "time", time,
		                              "level", AnalyticsController.levelName(level), "random", random, "private", isPrivate, "timeChallenge", timeChallenge);
	}

	public static void multiplayerLevelLoaded(string region, int ping, float time, LevelParams level, bool random, bool created, bool isPrivate, bool timeChallenge, int playerCount)
	{
		// Reads the stored games-started count and writes it back plus one before reporting, so a
		// stored 4 becomes 5. Calling this twice for one load counts two games.
		PrefsKeysMultiplayer.setMultiplayerGamesStarted(PrefsKeysMultiplayer.getMultiplayerGamesStarted() + 1);
		AnalyticsController.sendEvent("multiplayerLevelLoaded", "region", region, "ping", ping, "time", time, "level", AnalyticsController.levelName(level),
		                              "random", random, "created", created, "private", isPrivate, "timeChallenge", timeChallenge, "players", playerCount);
	}

	public static void multiplayerLevelExit(string region, float avgPing, float time, LevelParams level, bool random, bool created, bool isPrivate, bool timeChallenge, bool someoneJoined, int playerCount)
	{
		// Adds this exit's time to the stored multiplayer total before reporting; with 120 stored
		// and time 30, the total becomes 150. The sign of time is not checked.
		PrefsKeysMultiplayer.setMultiplayerTotalTimePlayed(PrefsKeysMultiplayer.getMultiplayerTotalTimePlayed() + time);
		AnalyticsController.sendEvent("multiplayerLevelExit", "region", region, "avgPing", avgPing, "time", time, "level", AnalyticsController.levelName(level),
		                              "random", random, "created", created, "private", isPrivate, "timeChallenge", timeChallenge,
		                              "someoneJoined", someoneJoined, "players", playerCount);
	}

	public static void quickPlayClicked_OnCreateRoomSuccess(bool connected, string region, int ping, string nickname, float time, LevelParams level, bool timeChallenge)
	{
		// The quick-play and custom-game events go through send, so each carries the five common
		// pairs before its own pairs.
		send("quickPlayClicked_OnCreateRoomSuccess", connected, region, ping, nickname, time, "level", AnalyticsController.levelName(level), "timeChallenge", timeChallenge);
	}

	public static void quickPlayClicked_OnJoinRoomSuccess(bool connected, string region, int ping, string nickname, float time, int playerCount, LevelParams level)
	{
		send("quickPlayClicked_OnJoinRoomSuccess", connected, region, ping, nickname, time, "players", playerCount, "level", AnalyticsController.levelName(level));
	}

	public static void quickPlayClicked_OnCreateRoomFailed(bool connected, string region, int ping, string nickname, float time, LevelParams level, bool timeChallenge, string message, int code)
	{
		send("quickPlayClicked_OnCreateRoomFailed", connected, region, ping, nickname, time, "level", AnalyticsController.levelName(level),
		     "timeChallenge", timeChallenge, "message", message, "code", code);
	}

	public static void quickPlayClicked_OnJoinRoomFailed(bool connected, string region, int ping, string nickname, float time, string message, int code)
	{
		// A failed join reports no level, unlike the create events, and appends only the message
		// and code.
		send("quickPlayClicked_OnJoinRoomFailed", connected, region, ping, nickname, time, "message", message, "code", code);
	}

	public static void quickPlayClicked_tryToCreateRoom(bool connected, string region, int ping, string nickname, float time, LevelParams level, bool timeChallenge)
	{
		send("quickPlayClicked_tryToCreateRoom", connected, region, ping, nickname, time, "level", AnalyticsController.levelName(level), "timeChallenge", timeChallenge);
	}

	public static void createCustomGame_success(bool connected, string region, int ping, string nickname, string roomName, float time, LevelParams level)
	{
		// roomName comes before time in the parameters but is sent as a "room" pair after the
		// common ones.
		send("createCustomGame_success", connected, region, ping, nickname, time, "room", roomName, "level", AnalyticsController.levelName(level));
	}

	public static void createCustomGame_error(bool connected, string region, int ping, string nickname, string roomName, float time, string message, int code)
	{
		send("createCustomGame_error", connected, region, ping, nickname, time, "room", roomName, "message", message, "code", code);
	}

	public static void joinCustomGame_success(bool connected, string region, int ping, string nickname, string roomName, float time)
	{
		send("joinCustomGame_success", connected, region, ping, nickname, time, "room", roomName);
	}

	public static void joinCustomGame_error(bool connected, string region, int ping, string nickname, string roomName, float time, string message, int code)
	{
		send("joinCustomGame_error", connected, region, ping, nickname, time, "room", roomName, "message", message, "code", code);
	}
}
