/*
 * Tests multiplayer level choice and server configuration. Matchmaking draws a random level from
 * those that are multiplayer and unlocked, weighted by randomRoomProbability, and falls back to
 * the Levels object's firstLevelParams. getAvailableLevels also depends on the connected cloud
 * region, because a region can be allowed to join locked levels. MultiplayerConfigData clamps each
 * setting to a range when it is assigned. BrainCloudConnect reads global properties into these
 * settings. Tests that change static settings restore them in finally blocks so later tests see
 * the old values.
 */
using System.Collections.Generic;
using BrainCloud;
using UnityEngine;
using Xunit;

public class J13_Matchmaking
{
	/// <summary>
	/// Builds a House level with the given number; a locked level needs one star on House level 0,
	/// which no test here grants, so it stays locked.
	/// </summary>
	static LevelData level(int number, bool locked, bool multiplayer, float weight)
	{
		LevelData data = new LevelData();
		data.levelParams = new LevelParams(PrefsKeys.LevelType.House, number, 0);
		data.multiplayerParams.availableInMultiplayer = multiplayer;
		data.multiplayerParams.randomRoomProbability = weight;
		if (locked)
		{
			data.unlockRequirements = new LevelUnlockRequirments();
			data.unlockRequirements.level = new LevelParams(PrefsKeys.LevelType.House, 0, 0);
			data.unlockRequirements.stars = 1;
		}
		return data;
	}

	// the scene's Levels, its prefs loaded on the first frame
	static Levels makeLevels(params LevelData[] list)
	{
		// The list is filled before Engine.Step, so it is in place when the first frame loads the
		// prefs.
		Levels levels = new GameObject("Levels").AddComponent<Levels>();
		levels.firstLevelParams = new LevelParams(PrefsKeys.LevelType.House, 0, 0);
		levels.levels.AddRange(list);
		Engine.Step(0.02f);
		return levels;
	}

	[Fact]
	public void J13_RandomRoomLevelIsWeightedAmongUnlockedMultiplayerLevels()
	{
		Engine.Reset();
		Levels levels = makeLevels(level(0, false, true, 1f), level(1, false, true, 3f), level(2, true, true, 100f), level(3, false, false, 100f));
		// A fixed seed makes the 4000 draws repeatable.
		Random.seed = 7;
		int[] picks = new int[4];
		for (int i = 0; i < 4000; i++)
		{
			picks[Matchmaking.getRandomLevel().number]++;
		}
		Assert.Equal(0, picks[2] + picks[3]);
		// Only levels 0 and 1 qualify, with weights 1 and 3, so level 1 should get about 3/4 of
		// 4000 = 3000 draws; the range allows 200 either way.
		Assert.InRange(picks[1], 2800, 3200);

		// In eu, where no locked-level permission is set, the available list is just the two
		// unlocked multiplayer levels, in list order.
		PhotonNetwork.networkingPeer.CloudRegion = CloudRegionCode.eu;
		List<LevelParams> available = Matchmaking.getAvailableLevels();
		Assert.Equal(new LevelParams[] { levels.levels[0].levelParams, levels.levels[1].levelParams }, available);
	}

	// expected: the level's number, or -1 for firstLevelParams
	[Theory]
	[InlineData(1, 0f, 0f, -1)]     // one level in the list: the first level's params
	[InlineData(2, 0f, 0f, -1)]     // weights all zero: nothing drawn
	[InlineData(3, 0f, 5f, 2)]      // the only qualifying level, whatever its weight
	[InlineData(4, 5f, 5f, -1)]     // none qualifies
	public void J13_FallbacksOfTheDraw(int layout, float w1, float w2, int expected)
	{
		Engine.Reset();
		LevelData[] list;
		// Layout 3: level 1 is single-player and level 3 locked, so level 2 alone qualifies.
		// Layout 4: level 1 is locked and level 2 single-player, so none qualifies.
		if (layout == 1) list = new LevelData[] { level(1, false, true, 1f) };
		else if (layout == 2) list = new LevelData[] { level(1, false, true, w1), level(2, false, true, w2) };
		else if (layout == 3) list = new LevelData[] { level(1, false, false, 9f), level(2, false, true, w1), level(3, true, true, w2) };
		else list = new LevelData[] { level(1, true, true, w1), level(2, false, false, w2) };
		Levels levels = makeLevels(list);

		LevelParams picked = Matchmaking.getRandomLevel();
		// Assert.Same checks the exact LevelParams instance: either firstLevelParams or the stored
		// level's own params.
		Assert.Same(expected < 0 ? levels.firstLevelParams : levels.getLevelData(new LevelParams(PrefsKeys.LevelType.House, expected, 0)).levelParams, picked);
	}

	[Fact]
	public void J13_LockedLevelsJoinableOnlyWhereTheRegionAllowsIt()
	{
		Engine.Reset();
		makeLevels(level(0, false, true, 1f), level(1, true, true, 1f));
		// Joining locked levels is allowed per region; it is set for au only, so in jp level 1 is
		// left out again.
		MultiplayerConfigData.SetCanConnectToLockedLevels("au", true);
		PhotonNetwork.networkingPeer.CloudRegion = CloudRegionCode.au;
		Assert.Equal(2, Matchmaking.getAvailableLevels().Count);
		PhotonNetwork.networkingPeer.CloudRegion = CloudRegionCode.jp;
		Assert.Single(Matchmaking.getAvailableLevels());

		// The tier and private-game flags are also keyed by region code; a region never set reads
		// false.
		MatchmakingConfigData.SetTier1Enabled("au", true);
		MatchmakingConfigData.SetTier3Enabled("au", false);
		MultiplayerConfigData.SetPrivateGamesEnabled("au", true);
		Assert.True(MatchmakingConfigData.GetTier1Enabled("au") && !MatchmakingConfigData.GetTier1Enabled("jp"));
		Assert.False(MatchmakingConfigData.GetTier3Enabled("au"));
		Assert.True(MultiplayerConfigData.GetPrivateGamesEnabled("au") && !MultiplayerConfigData.GetPrivateGamesEnabled("jp"));
	}

	/// <summary>
	/// Each case assigns one setting and reads back the clamped value. For example, sendRate 1
	/// becomes 5 and 100 becomes 60; roundTime 30 becomes 60 and 200 becomes 120, while 75 is kept;
	/// pingToKick 50 becomes 100, while 5000 is kept.
	/// </summary>
	[Theory]
	[InlineData("sendRate", 1f, 5f)]
	[InlineData("sendRate", 100f, 60f)]
	[InlineData("roundTime", 30f, 60f)]
	[InlineData("roundTime", 200f, 120f)]
	[InlineData("roundTime", 75f, 75f)]
	[InlineData("avgPingTime", 1f, 2f)]
	[InlineData("avgPingTime", 90f, 60f)]
	[InlineData("pingToKick", 50f, 100f)]
	[InlineData("pingToKick", 5000f, 5000f)]
	[InlineData("pingFactor", 1f, 2.5f)]
	[InlineData("timeToKick", 1f, 3f)]
	public void J13_ServerSettingsAreClamped(string setting, float value, float expected)
	{
		Engine.Reset();
		// All six values are saved first because the settings are static; finally restores every
		// one of them even when the assertion fails.
		int sendRate = MultiplayerConfigData.SendRate, ping = MultiplayerConfigData.MinPingToKick;
		float round = MultiplayerConfigData.RoundTime, avg = MultiplayerConfigData.TimeCalculatingAvgPing;
		float factor = MultiplayerConfigData.MinPingAvgFactor, kick = MultiplayerConfigData.MinTimeToKick;
		try
		{
			float read;
			switch (setting)
			{
				// Integer settings pass through an int cast, and the value read back widens to
				// float for the comparison.
				case "sendRate": MultiplayerConfigData.SendRate = (int)value; read = MultiplayerConfigData.SendRate; break;
				case "roundTime": MultiplayerConfigData.RoundTime = value; read = MultiplayerConfigData.RoundTime; break;
				case "avgPingTime": MultiplayerConfigData.TimeCalculatingAvgPing = value; read = MultiplayerConfigData.TimeCalculatingAvgPing; break;
				case "pingToKick": MultiplayerConfigData.MinPingToKick = (int)value; read = MultiplayerConfigData.MinPingToKick; break;
				case "pingFactor": MultiplayerConfigData.MinPingAvgFactor = value; read = MultiplayerConfigData.MinPingAvgFactor; break;
				default: MultiplayerConfigData.MinTimeToKick = value; read = MultiplayerConfigData.MinTimeToKick; break;
			}
			Assert.Equal(expected, read);
		}
		finally
		{
			MultiplayerConfigData.SendRate = sendRate;
			MultiplayerConfigData.MinPingToKick = ping;
			MultiplayerConfigData.RoundTime = round;
			MultiplayerConfigData.TimeCalculatingAvgPing = avg;
			MultiplayerConfigData.MinPingAvgFactor = factor;
			MultiplayerConfigData.MinTimeToKick = kick;
		}
	}

	[Fact]
	public void J13_GlobalPropertiesReadAtSignInSetTheSettings()
	{
		Engine.Reset();
		int sendRate = MultiplayerConfigData.SendRate;
		// RoundTime "200" should come out clamped to 120, as in the clamping test.
		BrainCloudClient.globalProperties["RoundTime"] = "200";
		BrainCloudClient.globalProperties["tier1enabled_jp"] = "True";
		BrainCloudClient.globalProperties["AvailableRegions"] = "asia,jp";
		// The test expects the global SendRate unchanged afterwards, so neither the non-numeric
		// "fast" nor the region-suffixed "SendRate_jp" may change it.
		BrainCloudClient.globalProperties["SendRate"] = "fast";
		BrainCloudClient.globalProperties["SendRate_jp"] = "30";
		// Adding BrainCloudConnect is what applies the properties; the checks run straight after,
		// with no frame step.
		new GameObject("Connect").AddComponent<BrainCloudConnect>();
		try
		{
			Assert.Equal(120f, MultiplayerConfigData.RoundTime);
			Assert.True(MatchmakingConfigData.GetTier1Enabled("jp"));
			Assert.Equal("asia,jp", NetworkRegionManager.GetAvailableRegions());
			Assert.Equal(sendRate, MultiplayerConfigData.SendRate);
		}
		finally
		{
			MultiplayerConfigData.RoundTime = 90;
			MatchmakingConfigData.SetTier1Enabled("jp", false);
		}
	}
}
