/// <summary>
/// The stages of a multiplayer round that NetworkGameStateMachine syncs by name.
/// </summary>
public enum NetworkGameState
{
	WaitingForPlayers,
	Playing,
	RoundEnded
}
