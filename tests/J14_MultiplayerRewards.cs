/*
 * Tests MultiplayerGameRewards.getRewardForPlace, which turns a finishing place, the player count,
 * a minimum score and the player's score into gold or gems. With the last argument false only gold
 * is paid. With true, gold becomes gems where the place and player count allow it. The overload
 * without that argument rolls against the static gemsProbability.
 */
using UnityEngine;
using Xunit;

public class J14_MultiplayerRewards
{
	[Fact]
	public void J14_SixPlayersShareThePotByPlace()
	{
		Engine.Reset();
		int[] gold = new int[6];
		for (int place = 1; place <= 6; place++)
		{
			// minPoints 10 and points 50: the score is high enough, so every place is paid gold
			// and no gems.
			RewardData rd = MultiplayerGameRewards.getRewardForPlace(place, 6, 10, 50, false);
			Assert.Equal(RewardData.RewardType.Money, rd.type);
			Assert.Equal(0, rd.gems);
			gold[place - 1] = rd.gold;
		}
		// Places 4 to 6 all get 150, the same amount the small games below give their last places.
		Assert.Equal(new int[] { 750, 450, 300, 150, 150, 150 }, gold);
	}

	[Theory]
	[InlineData(1, 2, 350)]
	[InlineData(2, 2, 150)]
	[InlineData(1, 1, 175)]
	[InlineData(3, 3, 150)]
	public void J14_HeadsUpAndSmallGames(int place, int players, int expectedGold)
	{
		Engine.Reset();
		Assert.Equal(expectedGold, MultiplayerGameRewards.getRewardForPlace(place, players, 0, 0, false).gold);
	}

	[Theory]
	[InlineData(7, 8, 100, 500)]
	[InlineData(1, 6, 100, 99)]
	public void J14_PlaceOffTableOrTooFewPointsGetsNothing(int place, int players, int minPoints, int points)
	{
		Engine.Reset();
		RewardData rd = MultiplayerGameRewards.getRewardForPlace(place, players, minPoints, points, true);
		Assert.Equal(0, rd.gold);
		Assert.Equal(0, rd.gems);
	}

	[Theory]
	[InlineData(1, 6, 0, 3)]    // 750 gold -> 3 gems
	[InlineData(3, 6, 0, 1)]    // 300 -> 1
	[InlineData(1, 4, 0, 1)]    // 500 -> 2, capped to 1 with four players
	[InlineData(2, 4, 300, 0)]  // only places up to players - 3
	[InlineData(4, 7, 175, 0)]  // 175 floors to no gem: the gold stays
	[InlineData(1, 3, 375, 0)]  // fewer than four players
	public void J14_GemsReplaceGoldOnlyWhereAllowed(int place, int players, int expectedGold, int expectedGems)
	{
		Engine.Reset();
		// true forces the gem path wherever it is allowed; the inline comments trace each case.
		RewardData rd = MultiplayerGameRewards.getRewardForPlace(place, players, 0, 0, true);
		Assert.Equal(expectedGold, rd.gold);
		Assert.Equal(expectedGems, rd.gems);
	}

	[Theory]
	[InlineData(0f, 750, 0)]
	[InlineData(1f, 0, 3)]
	public void J14_GemChanceIsRolledByGemsProbability(float probability, int expectedGold, int expectedGems)
	{
		Engine.Reset();
		// gemsProbability is static, so it is restored in finally.
		float old = MultiplayerGameRewards.gemsProbability;
		MultiplayerGameRewards.gemsProbability = probability;
		try
		{
			RewardData rd = MultiplayerGameRewards.getRewardForPlace(1, 6, 0, 0);
			Assert.Equal(expectedGold, rd.gold);
			Assert.Equal(expectedGems, rd.gems);
			// checkIfAwardGems returns false at probability 0 and true at 1.
			Assert.Equal(probability > 0.5f, MultiplayerGameRewards.checkIfAwardGems());
		}
		finally
		{
			MultiplayerGameRewards.gemsProbability = old;
		}
	}
}
