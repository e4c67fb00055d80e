/// <summary>
/// What the player has done in one level, as PrefsKeys loads and saves it.
/// </summary>
public class LevelPrefs
{
	public bool initialized;
	public bool unlocked;
	public bool played;
	public bool purchased;
	public long lastPlayedTime;
	public int record;
	public int stars;
	public int timesPlayed;
	public float totalTime;
	public int timeChallengesStarted;
	public int timeChallengesFinished;
	public int lastNewStarAchievedTCFinished;

	public int gamesStartedMultiplayer;
	public int roundsStartedMultiplayer;
	public int roundsFinishedMultiplayer;
	public int roundsWonMultiplayer;
}
