using UnityEngine;

/// <summary>
/// Google Play games services through the engine's Social API: signs the player in when needed,
/// submits scores to leaderboards and shows the leaderboards.
/// </summary>
public class GPGameServices : MonoBehaviour
{
	private static GPGameServices instance;

	public static GPGameServices Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<GPGameServices>();
				if (instance == null)
				{
					instance = new GameObject("GPGameServices").AddComponent<GPGameServices>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Runs the action once the player is signed in; a failed sign-in drops it.
	/// </summary>
	public void whenSignedIn(System.Action action)
	{
		if (Social.localUser.authenticated)
		{
			action();
			return;
		}
		Social.localUser.Authenticate(delegate(bool success)
		{
			StaticHelpers.Log("GPGameServices sign-in: " + success);
			if (success)
			{
				action();
			}
		});
	}

	/// <summary>
	/// A level without a leaderboard (an empty id) submits nothing.
	/// </summary>
	public void submitScore(string leaderboardID, int score)
	{
		if (string.IsNullOrEmpty(leaderboardID))
		{
			return;
		}
		whenSignedIn(delegate
		{
			Social.ReportScore(score, leaderboardID, delegate(bool success)
			{
				StaticHelpers.Log("Score " + score + " to " + leaderboardID + ": " + success);
			});
		});
	}

	public void displayLeaderboards()
	{
		whenSignedIn(Social.ShowLeaderboardUI);
	}
}
