/// <summary>
/// Whether a level is played in multiplayer, and its weight when a random room's level is drawn.
/// </summary>
[System.Serializable]
public class MultiplayerParams
{
	public bool availableInMultiplayer;
	public float randomRoomProbability;
}
