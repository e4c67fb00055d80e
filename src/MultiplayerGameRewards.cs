/*
 * Computes the end-of-match payout for a finishing place, as a share of a pool of goldPerPlayer
 * gold per player. In games with at least minPlayersForGems players, a random draw can turn the
 * gold of the top places into gems. The four-argument overload rolls that chance itself, while the
 * five-argument one takes the result from the caller, for example from checkIfAwardGems.
 */
using UnityEngine;

public class MultiplayerGameRewards : MonoBehaviour {
	
	public static float[] rewards = new float[] {0.5f, 0.3f, 0.2f, 0.1f, 0.1f, 0.1f};
	public static float[] huRewards = new float[] {0.7f, 0.3f}; // 70% 30%

	public static int goldPerPlayer = 250;
	public static float goldPerGem = 225f;
	
	public static float gemsProbability = 0.2f; // 20% rate to get gems instead of gold if there are at least 4 players.
	public static int minPlayersForGems = 4;
		
	public static RewardData getRewardForPlace(int place, int playerCnt, int minPoints, int points)
	{
		bool isGem = Random.value < gemsProbability;
		return getRewardForPlace(place, playerCnt, minPoints, points, isGem);
	}

    public static bool checkIfAwardGems() {
        return Random.value < gemsProbability;
    }
	
	public static RewardData getRewardForPlace(int place, int playerCnt, int minPoints, int points, bool isGem = false)
	{
		RewardData rd = new RewardData();
		rd.type = RewardData.RewardType.Money;
		rd.gold = 0;
		rd.gems = 0;
		
		// Places past the rewards table, or scores below minPoints, get an empty Money reward.
		if (place > rewards.Length || points < minPoints) 
		{
			return rd;
		}

		if (playerCnt <= 2) 
		{ // 1vs1
			if (place == 1) {
	            // Example: with 2 players the winner gets 0.7*250*2 = 350 and the other gets
	            // 0.3*250*2 = 150. A single player also takes this branch.
	            rd.gold = int.Parse((huRewards[0] * goldPerPlayer * playerCnt).ToString());
	        }
	        else {
	            rd.gold = int.Parse((huRewards[1] * goldPerPlayer * playerCnt).ToString());
	        }
		} 
		else 
		{ // more than 2
			// Example: 6 players, place 1 gets 0.5*250*6 = 750 gold. With isGem set, place 1 <= 3,
			// so gems = floor(750/225) = 3 and the gold becomes 0.
			rd.gold = (int)(rewards[place-1] * goldPerPlayer * playerCnt);
			if (isGem && playerCnt >= minPlayersForGems && place <= playerCnt-3)
			{
				rd.gems = Mathf.FloorToInt(rd.gold / goldPerGem);
				if (rd.gems > 1 && playerCnt == 4)
				{
					rd.gems = 1; // 4 player game can't give more than one gem
				}
				if (rd.gems > 0) // award gems, clear gold
				{
					rd.gold = 0;
				}
			}
		}
		
		return rd;
	}
}
