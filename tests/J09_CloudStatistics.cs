/*
 * Tests the statistics sync. loadFromCurrentPrefs and toJson gather counters from prefs and
 * SimpleCrypt into JSON. getIncrementValues gives, for each known statistic, the local value minus
 * the cloud value. saveStatsFromCloudToPrefs writes cloud numbers back. Numbers may arrive as JSON
 * numbers or digit strings, and unreadable values or names outside the known list are skipped.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Xunit;

public class J09_CloudStatistics
{
	[Fact]
	public void J09_PrefsBecomeJsonIncrementsAndCloudNumbersComeBack()
	{
		Engine.Reset();
		PrefsKeysMain.setLaunchCnt(5);
		PrefsKeysMain.setTotalTimePlayed(100.5f);
		PrefsKeys.addTotalPointsFreePlay(300);
		PrefsKeysMultiplayer.setMultiplayerRoundsWon(2);
		// A raw SimpleCrypt key shows up in the JSON under its own name, and a statistic never set
		// reads 0.
		SimpleCrypt.SetInt("totalGoldCollectedCombo", 40);

		CloudStatistics stats = new CloudStatistics();
		stats.loadFromCurrentPrefs();
		JsonData all = JsonMapper.ToObject(stats.toJson().ToString());
		Assert.Equal(5, (int)all["launchCnt"]);
		Assert.Equal(100.5, (double)all["totalTimePlayed"]);
		Assert.Equal(300, (int)all["totalPointsFreePlay"]);
		Assert.Equal(2, (int)all["multiplayerRoundsWon"]);
		Assert.Equal(40, (int)all["totalGoldCollectedCombo"]);
		Assert.Equal(0, (int)all["totalGemsSpentLevel"]);

		Dictionary<string, object> cloud = new Dictionary<string, object>();
		cloud["launchCnt"] = 3;
		cloud["totalPointsFreePlay"] = "100";
		cloud["totalGoldCollectedCombo"] = 15;
		// Traced: launchCnt 5 minus cloud 3 gives 2, and points 300 minus "100" gives 200. Combo
		// gold 40 minus 15 gives 25. Wins 2 with no cloud entry gives 2.
		JsonData inc = JsonMapper.ToObject(new CloudStatistics().getIncrementValues(cloud).ToString());
		Assert.Equal(2, (int)inc["launchCnt"]);
		Assert.Equal(200, (int)inc["totalPointsFreePlay"]);
		Assert.Equal(25, (int)inc["totalGoldCollectedCombo"]);
		Assert.Equal(2, (int)inc["multiplayerRoundsWon"]);

		// Cloud values overwrite local ones, including the float play time.
		// totalGoldCollectedCombo is absent here and keeps its 40.
		CloudStatistics.saveStatsFromCloudToPrefs(JsonMapper.ToObject("{\"launchCnt\":8,\"totalPointsFreePlay\":\"450\",\"totalTimePlayed\":7.25,\"multiplayerRoundsWon\":4,\"totalGemsSpentHat\":6,\"inappBoughtCount\":1}"));
		Assert.Equal(8, PrefsKeysMain.getLaunchCnt());
		Assert.Equal(450, PrefsKeys.getTotalPointsFreePlay());
		Assert.Equal(7.25f, PrefsKeysMain.getTotalTimePlayed());
		Assert.Equal(4, PrefsKeysMultiplayer.getMultiplayerRoundsWon());
		Assert.Equal(6, SimpleCrypt.GetInt("totalGemsSpentHat", 0));
		Assert.Equal(1, PrefsKeysMain.getInapsBought());
		Assert.Equal(40, SimpleCrypt.GetInt("totalGoldCollectedCombo", 0));
	}

	[Fact]
	public void J09_UnreadableCloudNumberKeepsThePrefAndIsNotIncremented()
	{
		Engine.Reset();
		PrefsKeysMain.setTotalGoldSpent(70);
		Dictionary<string, object> cloud = new Dictionary<string, object>();
		cloud["totalGoldSpent"] = "lots";

		// An unreadable cloud number gives an increment of 0 rather than the local 70, and the
		// saved pref is left alone.
		JsonData inc = JsonMapper.ToObject(new CloudStatistics().getIncrementValues(cloud).ToString());
		Assert.Equal(0, (int)inc["totalGoldSpent"]);

		CloudStatistics.saveStatsFromCloudToPrefs(JsonMapper.ToObject("{\"totalGoldSpent\":\"lots\",\"totalGoldSpentHat\":\"x\"}"));
		Assert.Equal(70, PrefsKeysMain.getTotalGoldSpent());
		Assert.False(SimpleCrypt.HasKey("totalGoldSpentHat"));
	}

	[Fact]
	public void J09_StatsOutsideTheKnownListAreIgnored()
	{
		Engine.Reset();
		Dictionary<string, object> cloud = new Dictionary<string, object>();
		cloud["totalGoldCollectedLottery"] = 5;

		JsonData inc = JsonMapper.ToObject(new CloudStatistics().getIncrementValues(cloud).ToString());
		Assert.False(inc.ContainsKey("totalGoldCollectedLottery"));

		// totalGoldCollectedLottery is not in the known list, so it is neither incremented nor
		// saved.
		CloudStatistics.saveStatsFromCloudToPrefs(JsonMapper.ToObject("{\"totalGoldCollectedLottery\":5}"));
		Assert.False(SimpleCrypt.HasKey("totalGoldCollectedLottery"));
	}

	[Fact]
	public void J09_MergedAccountsNumbersComeDownBeforeAnyGoUp()
	{
		Engine.Reset();
		BrainCloud.BrainCloudClient.Account account = new BrainCloud.BrainCloudClient.Account();
		account.email = "cat@example.com";
		account.password = "secret1";
		account.statistics["launchCnt"] = 50;
		account.statistics["totalGoldBought"] = 8000;
		BrainCloud.BrainCloudClient.accounts.Add(account);
		// Merging into an existing account replaces the local statistics with the account's, so
		// launchCnt becomes 50.
		new GameObject("Connect").AddComponent<BrainCloudConnect>().TryMergeAccount("cat@example.com", "secret1");
		Assert.Equal(50, PrefsKeysMain.getLaunchCnt());

		PrefsKeysMain.setTotalGoldBought(PrefsKeysMain.getTotalGoldBought() + 75000);
		// After 75000 more gold is bought locally, stuffBought sends the increment, bringing the
		// account's 8000 to 83000.
		CloudPrefsManager.Instance.stuffBought();
		Assert.Equal(83000, account.statistics["totalGoldBought"]);
	}
}
