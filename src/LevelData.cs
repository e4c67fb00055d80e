/// <summary>
/// One level as the scene describes it (name, scene, star points, gem price, rewards per star, unlock requirement,
/// multiplayer use) with the player's prefs of it.
/// </summary>
[System.Serializable]
public class LevelData
{
	public LevelParams levelParams;
	public LevelPrefs levelPrefs = new LevelPrefs();
	public MultiplayerParams multiplayerParams = new MultiplayerParams();
	public string displayName;
	public string sceneName;

	public int pointsOneStar;
	public int pointsTwoStar;
	public int pointsThreeStar;

	// the gem price that opens the level at once
	public int gems;
	// what the first one, two, three stars give
	public RewardData[] starRewards = new RewardData[0];

	// null where the level is open from the start
	public LevelUnlockRequirments unlockRequirements;
}
