/*
 * Exercises level and item progress kept in prefs. It covers saving and loading level records,
 * unlocking by stars or by purchase, star rewards, level-string parsing, and the selected,
 * previous and door level slots. It also covers character and cat prefs that are read as one, and
 * counters that add up. Each test calls Engine.Reset first. Where levels matter, the two-level
 * House list comes from MakeLevels, and Engine.Step lets the new Levels component run before its
 * prefs are checked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J03_LevelAndItemProgress
{
	/// <summary>
	/// Shorthand for House level number n, which prints as "House_n_0" in the tests below.
	/// </summary>
	static LevelParams House(int number)
	{
		return new LevelParams(PrefsKeys.LevelType.House, number);
	}

	// the level list as the scene holds it: House 0 open, House 1 opens with stars on House 0
	static Levels MakeLevels(int starsRequired)
	{
		Levels levels = new GameObject("Levels").AddComponent<Levels>();
		LevelData first = new LevelData();
		first.levelParams = House(0);
		first.sceneName = "House0";
		first.pointsOneStar = 100;
		first.pointsTwoStar = 200;
		first.pointsThreeStar = 300;
		// One reward per star threshold, so getRewardsFromScore has an entry to return for each
		// star newly reached.
		first.starRewards = new RewardData[] { new RewardData(), new RewardData(), new RewardData() };
		LevelData second = new LevelData();
		second.levelParams = House(1);
		second.sceneName = "House1";
		second.unlockRequirements = new LevelUnlockRequirments();
		second.unlockRequirements.level = House(0);
		second.unlockRequirements.stars = starsRequired;
		levels.levels = new List<LevelData> { first, second };
		levels.firstLevelParams = House(0);
		return levels;
	}

	[Fact]
	public void J03_ProgressIsSavedAndReadBack()
	{
		Engine.Reset();
		Levels levels = MakeLevels(1);
		// One step lets the new Levels object set itself up. House 0 is then open, and House 1 is
		// still locked because no stars are stored.
		Engine.Step(0.1f);
		Assert.True(levels.getLevelData(House(0)).levelPrefs.unlocked);
		Assert.False(levels.getLevelData(House(1)).levelPrefs.unlocked);

		LevelData first = levels.getLevelData(House(0));
		first.levelPrefs.record = 150;
		first.levelPrefs.stars = 1;
		first.levelPrefs.totalTime = 12.5f;
		// Saving one star on House 0 meets the requirement from MakeLevels(1). House 1 then reads
		// as unlocked without any explicit unlock call.
		PrefsKeys.saveLevelData(first);
		LevelPrefs read = PrefsKeys.loadLevelData(House(0));
		Assert.Equal(150, read.record);
		Assert.Equal(12.5f, read.totalTime);
		Assert.True(levels.getLevelPrefs(House(1)).unlocked);

		// After one step the House1 scene is loaded and becomes the active level. A time challenge
		// is flagged and the levels-loaded count is 1.
		levels.loadLevel(House(1), true, true);
		Engine.Step(0.1f);
		Assert.Equal("House1", Application.loadedLevelName);
		Assert.Equal("House_1_0", levels.getActiveLevel().makeString());
		Assert.True(PrefsKeys.getTimeChallengeActiv());
		Assert.Equal(1, PrefsKeysMain.getLevelsLoaded());

		StuffSingleton stuff = new GameObject("Stuff").AddComponent<StuffSingleton>();
		StuffData hat = new StuffData();
		hat.prefsParams = new StuffParams(PrefsKeys.StuffType.Hat, 0, true, false, false, false);
		stuff.hats.Add(hat);
		// Round trip for item prefs: unlock hat 0, save it, clear the in-memory flag and reload.
		// The saved unlock must come back, and the hat stays visible.
		stuff.loadDataFromPrefs();
		stuff.hats[0].prefsParams.unlocked = true;
		stuff.saveStuffPrefs(0, PrefsKeys.StuffType.Hat);
		stuff.hats[0].prefsParams.unlocked = false;
		stuff.loadDataFromPrefs();
		Assert.True(stuff.hats[0].prefsParams.unlocked);
		Assert.True(stuff.hats[0].prefsParams.visible);
	}

	[Fact]
	public void J03_UninitialisedLevelLoadsDefaultsAndInitialisingKeepsProgress()
	{
		Engine.Reset();
		// A record written before the level is initialised is not returned. loadLevelData gives a
		// record of 0 while initialized is false.
		PrefsKeys.setLevelKeyInt(House(5), PrefsKeys.LevelKey.Record, 50);
		LevelPrefs fresh = PrefsKeys.loadLevelData(House(5));
		Assert.False(fresh.initialized);
		Assert.Equal(0, fresh.record);

		// Initialising with true opens the level. A later initialise with false must not wipe the
		// record of 70 or close the level again.
		PrefsKeys.initializeLevel(House(5), true);
		PrefsKeys.setLevelKeyInt(House(5), PrefsKeys.LevelKey.Record, 70);
		PrefsKeys.initializeLevel(House(5), false);
		LevelPrefs read = PrefsKeys.loadLevelData(House(5));
		Assert.True(read.initialized && read.unlocked);
		Assert.Equal(70, read.record);
	}

	/// <summary>
	/// Two stars are required here. One stored star keeps House 1 closed; two or three open it, and
	/// getLevelPrefs and the singleton's level data must agree.
	/// </summary>
	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	[InlineData(3, true)]
	public void J03_LevelOpensWhenRequiredStarsAreReached(int stars, bool open)
	{
		Engine.Reset();
		Levels levels = MakeLevels(2);
		PrefsKeys.setLevelKeyInt(House(0), PrefsKeys.LevelKey.Stars, stars);

		Assert.Equal(open, levels.getLevelPrefs(House(1)).unlocked);
		Assert.Equal(open, Levels.Instance.getLevelData(House(1)).levelPrefs.unlocked);
	}

	[Fact]
	public void J03_BoughtLevelStaysOpen()
	{
		Engine.Reset();
		Levels levels = MakeLevels(3);
		// Paying 30 gems opens House 1 despite its three-star requirement and marks it purchased.
		// The 30 is added both to total gems spent and to the per-level counter.
		LevelUnlockController.unlockLevel(30, House(1));

		LevelPrefs prefs = levels.getLevelPrefs(House(1));
		Assert.True(prefs.unlocked && prefs.purchased);
		Assert.Equal(30, PrefsKeysMain.getTotalGemsSpent());
		Assert.Equal(30, SimpleCrypt.GetInt("totalGemsSpentLevel", 0));
	}

	/// <summary>
	/// Thresholds are 100, 200 and 300. Record 150 already holds one star, and score 350 reaches
	/// three, so two rewards. Record 300 holds all three, so none. Score 99 reaches no star.
	/// </summary>
	[Theory]
	[InlineData(0, 150, 1)]
	[InlineData(150, 350, 2)]
	[InlineData(300, 900, 0)]
	[InlineData(0, 99, 0)]
	public void J03_RewardsOnlyForNewlyReachedStars(int record, int score, int rewards)
	{
		Engine.Reset();
		Levels levels = MakeLevels(1);

		Assert.Equal(rewards, levels.getRewardsFromScore(record, score, House(0)).Count);
	}

	/// <summary>
	/// Only the Type_number_sub form parses. A two-part string, a type it does not accept and null
	/// all give null, and a parsed value prints back as the same text.
	/// </summary>
	[Theory]
	[InlineData("Garden_2_1", true)]
	[InlineData("Garden_2", false)]
	[InlineData("Attic_1_0", false)]
	[InlineData(null, false)]
	public void J03_LevelStringReadsBackOnlyWhatMakeStringWrites(string text, bool valid)
	{
		Engine.Reset();
		LevelParams level = Levels.Instance.getLevelByString(text);

		Assert.Equal(valid, level != null);
		if (valid)
		{
			Assert.Equal(text, level.makeString());
		}
	}

	[Fact]
	public void J03_SelectedPreviousAndDoorLevelsAreKeptApart()
	{
		Engine.Reset();
		// With nothing stored, the selected level defaults to Map_0_0.
		Assert.Equal("Map_0_0", PrefsKeys.getLevelSelected().makeString());

		// Four separate slots; writing one must not overwrite the others.
		PrefsKeys.setLevelSelected(PrefsKeys.LevelType.Garden, 3, 1);
		PrefsKeys.setLevelPreviousPlayed(House(2));
		PrefsKeys.setDoorPointFrom(House(1));
		PrefsKeys.setDoorPointTo(new LevelParams(PrefsKeys.LevelType.Garden, 4, 0));

		Assert.Equal("Garden_3_1", PrefsKeys.getLevelSelected().makeString());
		Assert.Equal("House_2_0", PrefsKeys.getLevelPreviousPlayed().makeString());
		Assert.Equal("House_1_0", PrefsKeys.getDoorFrom().makeString());
		Assert.Equal("Garden_4_0", PrefsKeys.getDoorTo().makeString());
	}

	[Fact]
	public void J03_CharacterAndCatShareTheirPrefs()
	{
		Engine.Reset();
		// No hat selected reads as -1.
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));
		// A selection and params saved as Character are read back as Cat. Hat number 2 stays at
		// its default.
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character, 2);
		PrefsKeys.saveStuff(new StuffParams(PrefsKeys.StuffType.Character, 2, true, true, true, false));

		Assert.Equal(2, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Cat));
		Assert.True(PrefsKeys.getStuffParams(PrefsKeys.StuffType.Cat, 2).purchased);
		Assert.True(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Cat, 2, PrefsKeys.StuffKey.Unlocked));
		Assert.False(PrefsKeys.getStuffParams(PrefsKeys.StuffType.Hat, 2).visible);
	}

	[Fact]
	public void J03_CountersAddUpUnderTheirOwnKeys()
	{
		Engine.Reset();
		// Spawn counts add up per name and level. 2 and 3 on House 1 give 5, the call without a
		// level keeps its own total of 7, and House 2 stays 0.
		PrefsKeys.increaseSpawnCount("bone", 2, House(1));
		PrefsKeys.increaseSpawnCount("bone", 3, House(1));
		PrefsKeys.increaseSpawnCount("bone", 7);
		PrefsKeys.increaseSpawnEventCount("bone", 1, House(1));
		PrefsKeys.increaseTimeChallengesStarted(2);
		PrefsKeys.increaseTimeChallengesFinished(1);
		PrefsKeys.addTotalPointsFreePlay(40);
		PrefsKeys.addTotalPointsFreePlay(60);

		Assert.Equal(5, PrefsKeys.getSpawnCount("bone", 0, House(1)));
		Assert.Equal(7, PrefsKeys.getSpawnCount("bone", 0));
		Assert.Equal(1, PrefsKeys.getSpawnEventCount("bone", 0, House(1)));
		Assert.Equal(0, PrefsKeys.getSpawnCount("bone", 0, House(2)));
		Assert.Equal(2, PrefsKeys.getTimeChallengesStarted());
		Assert.Equal(1, PrefsKeys.getTimeChallengesFinished());
		Assert.Equal(100, PrefsKeys.getTotalPointsFreePlay());
	}
}
