/*
 * Maps a level to a leaderboard ID. It joins the level's type, number and part number with
 * underscores and switches on that key against fixed constants. Each matched key returns its
 * static ID string. Any key with no case, such as "House_1_1", leaves the result as string.Empty,
 * so callers get an empty string rather than null. Levels numbered 1000 and above use the same key
 * scheme.
 */
using UnityEngine;

public class LeaderboardIDMaker : MonoBehaviour {

	/// <summary>
	/// Each constant must equal, character for character, the text that getLeaderboardIdForLevel
	/// builds, because string switch cases compare ordinally and are case-sensitive.
	/// </summary>
	private const string house_0_0_key 		= "House_0_0";
	private const string house_1_0_key 		= "House_1_0";
	private const string house_1_1_key 		= "House_1_1";
	private const string house_2_0_key 		= "House_2_0";
	private const string house_2_1_key 		= "House_2_1";
	private const string garden_0_0_key 	= "Garden_0_0";
	private const string garden_1_0_key 	= "Garden_1_0";
	private const string garden_2_0_key 	= "Garden_2_0";
	private const string garden_3_0_key 	= "Garden_3_0";
	private const string garden_4_0_key 	= "Garden_4_0";
	private const string house_3_0_key 		= "House_3_0";
	private const string house_3_1_key 		= "House_3_1";

	private const string house_1000_0_key 	= "House_1000_0";
	private const string garden_1000_0_key 	= "Garden_1000_0";
	private const string house_1001_0_key 	= "House_1001_0";
	private const string garden_1002_0_key 	= "Garden_1002_0";
	private const string garden_1003_0_key 	= "Garden_1003_0";
	private const string garden_1004_0_key 	= "Garden_1004_0";

	//levels 0_0
	private static string house_0_0_leaderboard_id = "YOUR_LEADERBOARD_ID_HOUSE_0_0";
	private static string garden_0_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_0_0";

	//levels 1_0
	private static string house_1_0_leaderboard_id = "YOUR_LEADERBOARD_ID_HOUSE_1_0";

	//levels 2_0
	private static string garden_2_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_2_0";

	//levels 3_0
	private static string garden_3_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_3_0";

	//levels 4_0
	private static string garden_4_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_4_0";

	//levels 1000 and above
	private static string house_1000_0_leaderboard_id = "YOUR_LEADERBOARD_ID_HOUSE_1000_0";
	private static string garden_1000_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_1000_0";
	private static string house_1001_0_leaderboard_id = "YOUR_LEADERBOARD_ID_HOUSE_1001_0";
	private static string garden_1002_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_1002_0";
	private static string garden_1003_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_1003_0";
	private static string garden_1004_0_leaderboard_id = "YOUR_LEADERBOARD_ID_GARDEN_1004_0";

	/// <summary>
	/// level must be non-null. Example: a level whose type prints as Garden, with number 1003 and
	/// part 0, builds "Garden_1003_0" and returns garden_1003_0_leaderboard_id.
	/// </summary>
	public static string getLeaderboardIdForLevel(LevelParams level){
		string key = level.type.ToString();
		key += "_";
		key += level.number;
		key += "_";
		key += level.partNumber;

		// Remains empty when the switch finds no matching case.
		string leaderboardId = string.Empty;
		// Matching is exact, so "garden_2_0" in lower case would not match "Garden_2_0".
		switch(key){
			case house_0_0_key:
				leaderboardId = house_0_0_leaderboard_id;
			break;
			case house_1_0_key:
				leaderboardId = house_1_0_leaderboard_id;
			break;
			case garden_0_0_key:
				leaderboardId = garden_0_0_leaderboard_id;
			break;
			case garden_2_0_key:
				leaderboardId = garden_2_0_leaderboard_id;
			break;
			case garden_3_0_key:
				leaderboardId = garden_3_0_leaderboard_id;
			break;
			case garden_4_0_key:
				leaderboardId = garden_4_0_leaderboard_id;
			break;
			case house_1000_0_key:
				leaderboardId = house_1000_0_leaderboard_id;
			break;
			case house_1001_0_key:
				leaderboardId = house_1001_0_leaderboard_id;
			break;
			case garden_1000_0_key:
				leaderboardId = garden_1000_0_leaderboard_id;
			break;
			case garden_1002_0_key:
				leaderboardId = garden_1002_0_leaderboard_id;
			break;
			case garden_1003_0_key:
				leaderboardId = garden_1003_0_leaderboard_id;
			break;
			case garden_1004_0_key:
				leaderboardId = garden_1004_0_leaderboard_id;
			break;
		}

		return leaderboardId;
	}
}
