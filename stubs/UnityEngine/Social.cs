// Stands in for the engine's Social API with the Google Play games platform behind it: sign-in while online, scores, achievements and their screens.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = Application.internetReachability != NetworkReachability.NotReachable;
			callback(authenticated);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();
		/// <summary>The best score per leaderboard that the platform holds.</summary>
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		/// <summary>The platform screen shown last ("leaderboards" or "achievements"), null when none.</summary>
		public static string shownUI;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated && (!scores.ContainsKey(board) || scores[board] < score))
			{
				scores[board] = score;
			}
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double value, Action<bool> callback)
		{
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			shownUI = "leaderboards";
		}

		public static void ShowAchievementsUI()
		{
			shownUI = "achievements";
		}

		/// <summary>Signs out and forgets everything; the host calls it between runs.</summary>
		public static void Reset()
		{
			localUser.authenticated = false;
			scores.Clear();
			shownUI = null;
		}
	}
}
