/// <summary>
/// The game the player asked for: RoomName stays null for quick play and holds the room's name for
/// a custom game, which the player either creates (Create) or joins.
/// </summary>
public static class MultiplayerGameConfig
{
	public static string RoomName = null;
	public static bool Create = false;
	public static bool Private = false;
	public static bool TimeChallenge = false;
}
