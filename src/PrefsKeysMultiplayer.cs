/// <summary>
/// The player's multiplayer counters and the hacker mark, under the names the cloud statistics use.
/// </summary>
public static class PrefsKeysMultiplayer
{
	/// <summary>
	/// Each getter and setter reads or writes the entry named by these fields, so assigning a field
	/// at runtime moves that counter to another entry.
	/// </summary>
	public static string isHacker = "isHacker";
	public static string multiplayerGamesStarted = "multiplayerGamesStarted";
	public static string multiplayerRoundsStarted = "multiplayerRoundsStarted";
	public static string multiplayerRoundsCompleted = "multiplayerRoundsCompleted";
	public static string multiplayerRoundsWon = "multiplayerRoundsWon";
	public static string multiplayerTotalTimePlayed = "multiplayerTotalTimePlayed";
	public static string totalPointsMultiplayer = "totalPointsMultiplayer";

	public static bool getIsHacker()
	{
		// Only a stored 1 counts as marked; an entry that was never written reads as the default
		// 0, so it reports false.
		return SimpleCrypt.GetInt(isHacker, 0) == 1;
	}

	public static void setIsHacker(bool hacker)
	{
		SimpleCrypt.SetInt(isHacker, hacker ? 1 : 0);
	}

	public static int getMultiplayerGamesStarted()
	{
		// A counter that was never written reads as 0.
		return SimpleCrypt.GetInt(multiplayerGamesStarted, 0);
	}

	/// <summary>
	/// Setters overwrite the stored value rather than adding to it, so to count one more game a
	/// caller reads the getter, adds one and writes the sum back.
	/// </summary>
	public static void setMultiplayerGamesStarted(int val)
	{
		SimpleCrypt.SetInt(multiplayerGamesStarted, val);
	}

	public static int getMultiplayerRoundsStarted()
	{
		return SimpleCrypt.GetInt(multiplayerRoundsStarted, 0);
	}

	public static void setMultiplayerRoundsStarted(int val)
	{
		SimpleCrypt.SetInt(multiplayerRoundsStarted, val);
	}

	public static int getMultiplayerRoundsCompleted()
	{
		return SimpleCrypt.GetInt(multiplayerRoundsCompleted, 0);
	}

	public static void setMultiplayerRoundsCompleted(int val)
	{
		SimpleCrypt.SetInt(multiplayerRoundsCompleted, val);
	}

	public static int getMultiplayerRoundsWon()
	{
		return SimpleCrypt.GetInt(multiplayerRoundsWon, 0);
	}

	public static void setMultiplayerRoundsWon(int val)
	{
		SimpleCrypt.SetInt(multiplayerRoundsWon, val);
	}

	public static float getMultiplayerTotalTimePlayed()
	{
		// Time played is the only float counter here, so it goes through SimpleCrypt's float pair
		// and defaults to 0f.
		return SimpleCrypt.GetFloat(multiplayerTotalTimePlayed, 0f);
	}

	public static void setMultiplayerTotalTimePlayed(float val)
	{
		SimpleCrypt.SetFloat(multiplayerTotalTimePlayed, val);
	}

	public static int getTotalPointsMultiplayer()
	{
		return SimpleCrypt.GetInt(totalPointsMultiplayer, 0);
	}

	public static void setTotalPointsMultiplayer(int val)
	{
		SimpleCrypt.SetInt(totalPointsMultiplayer, val);
	}
}
