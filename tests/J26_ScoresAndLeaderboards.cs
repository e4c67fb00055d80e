/*
 * Tests score reporting and leaderboards. A reported score lands in Social.scores under the
 * level's leaderboard id, and showing leaderboards sets Social.shownUI. Row and summary widgets
 * fill their labels, and the id built for each level type, number and part is checked. Offline or
 * empty-id calls must leave Social untouched. Game Center sign-in must fail on Android and leave a
 * single GameCenterManager even when started twice.
 */
using UnityEngine;
using Xunit;

public class J26_ScoresAndLeaderboards
{
	/// <summary>
	/// Creates a bare GameObject that carries only the requested component, which is enough to wire
	/// label and sprite fields by hand.
	/// </summary>
	static T widget<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	[Fact]
	public void J26_LevelScoreIsSubmittedAndLeaderboardsShownWithRowsFilled()
	{
		Engine.Reset();
		LevelParams level = new LevelParams(PrefsKeys.LevelType.House, 1);

		GCController.Instance.reportScore(LeaderboardIDMaker.getLeaderboardIdForLevel(level), 1500);
		new GameObject("Menu").AddComponent<GCDisplayManager>().showLeaderboards();

		// The key is the id that getLeaderboardIdForLevel produced for house level 1, part 0.
		Assert.Equal(1500, Social.scores["YOUR_LEADERBOARD_ID_HOUSE_1_0"]);
		Assert.Equal("leaderboards", Social.shownUI);

		LeaderboardEntry row = widget<LeaderboardEntry>("Row");
		row.name = widget<UILabel>("Name");
		row.points = widget<UILabel>("Points");
		row.setNameAndPoints("Rex", "1500");
		row.setColor(Color.red);
		Assert.Equal("Rex", row.name.text);
		Assert.Equal(Color.red, row.points.color);

		SummaryEntryController summary = widget<SummaryEntryController>("Summary");
		summary.playerName = widget<UILabel>("Player");
		summary.playerPoints = widget<UILabel>("PlayerPoints");
		summary.rewardValue = widget<UILabel>("Reward");
		summary.goldRewardSprite = widget<UISprite>("Gold");
		summary.gemRewardSprite = widget<UISprite>("Gem");
		summary.setPlayerData("1. Rex", "1500");
		summary.setReward(50, false);
		// The points label gets a ": " prefix, and setReward(50, false) writes "+50" and turns on
		// the gem sprite, so false selects gems rather than gold.
		Assert.Equal(": 1500", summary.playerPoints.text);
		Assert.Equal("+50", summary.rewardValue.text);
		Assert.True(summary.gemRewardSprite.enabled);
		Assert.False(summary.goldRewardSprite.enabled);
	}

	/// <summary>
	/// Only part 0 gets an id, and garden level 1004 maps to an id while garden level 1 does not; a
	/// level without an id yields the empty string.
	/// </summary>
	[Theory]
	[InlineData(PrefsKeys.LevelType.House, 0, 0, "YOUR_LEADERBOARD_ID_HOUSE_0_0")]
	[InlineData(PrefsKeys.LevelType.Garden, 1004, 0, "YOUR_LEADERBOARD_ID_GARDEN_1004_0")]
	[InlineData(PrefsKeys.LevelType.House, 1, 1, "")]
	[InlineData(PrefsKeys.LevelType.Garden, 1, 0, "")]
	public void J26_LeaderboardIdOfALevel(PrefsKeys.LevelType type, int number, int part, string id)
	{
		Engine.Reset();
		Assert.Equal(id, LeaderboardIDMaker.getLeaderboardIdForLevel(new LevelParams(type, number, part)));
	}

	[Theory]
	[InlineData(true, "YOUR_LEADERBOARD_ID_HOUSE_0_0")]
	[InlineData(false, "")]
	public void J26_OfflineOrWithoutLeaderboardNothingIsSubmittedOrShown(bool offline, string id)
	{
		Engine.Reset();
		// The offline case reports to a real id, so only the missing connection can stop it. The
		// online case uses the empty id, so only the missing leaderboard can stop it.
		if (offline) Application.internetReachability = NetworkReachability.NotReachable;

		GCController.Instance.reportScore(id, 700);
		if (offline) GPGameServices.Instance.displayLeaderboards();

		Assert.Empty(Social.scores);
		Assert.Null(Social.shownUI);
	}

	[Fact]
	public void J26_GameCenterSignInFailsOnAndroidAndStartsOnce()
	{
		Engine.Reset();
		// StartState is called twice to show that the second call adds no second
		// GameCenterManager; the 0.1 s step lets the sign-in attempt finish.
		GCState.Instance.StartState();
		GCState.Instance.StartState();
		Engine.Step(0.1f);

		Assert.True(GCState.Instance.GCAuthedFailed);
		Assert.False(GCState.Instance.GCAuthed);
		Assert.Single(Object.FindObjectsOfType<GameCenterManager>());
	}
}
