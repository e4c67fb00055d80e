/*
 * Checks cheat detection from saved gold, gems and play time. A player over the limits is marked
 * as a hacker in the multiplayer prefs, and one reportHacker is sent. A player already marked is
 * still detected, without a new report.
 */
using UnityEngine;
using Xunit;

public class J05_CheatDetection
{
	[Fact]
	public void J05_TooMuchGoldMarksThePlayerAndReportsIt()
	{
		Engine.Reset();
		PrefsKeysMain.setGold(600001);
		PrefsKeysMain.setTotalTimePlayed(100000f);

		// 600001 gold is over four times 150000, so it counts however long the player has played.
		Assert.True(HackerDetector.detetecIfIsHacker());

		Assert.True(PrefsKeysMultiplayer.getIsHacker());
		var report = Assert.Single(Reports.Of("reportHacker"));
		Assert.Equal(true, report["isHacker"]);
		Assert.Equal(true, report["firstTime"]);
		Assert.Equal(false, report["fromInapp"]);
	}

	// Limits from the biggest pack (150000 gold, 2200 gems): over 4x gold or 3x gems always; over
	// half of those (gems: 1/1.5) within the first hour of play.
	[Theory]
	[InlineData(600000, 6601, 100000f, true)]
	[InlineData(300001, 0, 3599f, true)]
	[InlineData(0, 4401, 3599f, true)]
	[InlineData(300001, 4401, 3600f, false)]
	[InlineData(300000, 4400, 0f, false)]
	[InlineData(600000, 6600, 100000f, false)]
	public void J05_LimitsOfHonestPlay(int gold, int gems, float timePlayed, bool hacker)
	{
		Engine.Reset();
		PrefsKeysMain.setGold(gold);
		PrefsKeysMain.setGems(gems);
		PrefsKeysMain.setTotalTimePlayed(timePlayed);

		Assert.Equal(hacker, HackerDetector.detetecIfIsHacker());
		Assert.Equal(hacker, PrefsKeysMultiplayer.getIsHacker());
		Assert.Equal(hacker ? 1 : 0, Reports.Of("reportHacker").Count);
	}

	[Fact]
	public void J05_MarkedPlayerStaysMarkedWithoutAnotherReport()
	{
		Engine.Reset();
		PrefsKeysMultiplayer.setIsHacker(true);

		Assert.True(HackerDetector.detetecIfIsHacker());
		Assert.Empty(Reports.Of("reportHacker"));

		// Marking the player again explicitly does send a report, with firstTime false because the
		// flag was already set.
		HackerDetector.setPlayerIsHacker(true);
		Assert.Equal(false, Reports.Of("reportHacker")[0]["firstTime"]);
	}
}
