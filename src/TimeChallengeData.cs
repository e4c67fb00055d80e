/// <summary>
/// One time challenge run: the score against the level's star thresholds and the record before
/// it, and what it earns: gold for each star reached, gems for each star reached for the first time.
/// </summary>
public class TimeChallengeData
{
	public int score;
	public int starsReceived;
	public int previousRecord;
	public int previousStarsReceived;
	public bool recordAchieved;
	public int goldReceivedForStars;
	public int gemsReceived1Star;
	public int gemsReceived2Star;
	public int gemsReceived3Star;

	public TimeChallengeData(int previousRecord, int previousStarsReceived)
	{
		this.previousRecord = previousRecord;
		this.previousStarsReceived = previousStarsReceived;
	}

	public void finish(int score, int[] starThresholds, int goldPerStar, int[] gemsForNewStar)
	{
		this.score = score;
		starsReceived = 0;
		for (int i = 0; i < starThresholds.Length; i++)
		{
			if (score >= starThresholds[i])
			{
				starsReceived = i + 1;
			}
		}
		recordAchieved = score > previousRecord;
		goldReceivedForStars = starsReceived * goldPerStar;
		gemsReceived1Star = newStarGems(1, gemsForNewStar);
		gemsReceived2Star = newStarGems(2, gemsForNewStar);
		gemsReceived3Star = newStarGems(3, gemsForNewStar);
	}

	private int newStarGems(int star, int[] gemsForNewStar)
	{
		return (starsReceived >= star && previousStarsReceived < star) ? gemsForNewStar[star - 1] : 0;
	}
}
