/*
 * Picks multiplayer levels from the global level list, either one weighted random level or every
 * level the player may enter. Only levels marked availableInMultiplayer are considered, and
 * neither method looks at the list unless it holds more than one level.
 */
using UnityEngine;
using System.Collections.Generic;

public class Matchmaking : MonoBehaviour
{
	public static LevelParams getRandomLevel()
	{
		float totalWeight = 0;
		LevelParams backupLevelParams = Levels.Instance.firstLevelParams;

        List<LevelData> unlockedLevels = new List<LevelData>();

        int count = Levels.Instance.levels.Count;
        // With zero or one level in total, firstLevelParams is returned unchanged.
        if (count > 1)
        {
            for (int i = 0; i < count; i++)
            {
                if (Levels.Instance.levels[i].levelPrefs.unlocked && Levels.Instance.levels[i].multiplayerParams.availableInMultiplayer)
                {
                    unlockedLevels.Add(Levels.Instance.levels[i]);
                    totalWeight += Levels.Instance.levels[i].multiplayerParams.randomRoomProbability;
                }
            }

            count = unlockedLevels.Count;
            if (count > 1)
            {
                // Weighted pick: with weights 1 and 3 the total is 4; a draw of 2.5 fails 1 > 2.5,
                // drops to 1.5, and 3 > 1.5 takes the second level. If no entry is taken,
                // firstLevelParams is returned.
                float rand = UnityEngine.Random.Range(0, totalWeight);

                for (int i = 0; i < count; i++)
                {
                    if (unlockedLevels[i].multiplayerParams.randomRoomProbability > rand)
                    {
                        return unlockedLevels[i].levelParams;
                    }
                    else rand -= unlockedLevels[i].multiplayerParams.randomRoomProbability;
                }
            }
            else if (count == 1)
            {
                // A single eligible level is returned without a random draw.
                backupLevelParams = unlockedLevels[0].levelParams;
            }
        }
		return backupLevelParams;
	}
	
	public static List<LevelParams> getAvailableLevels()
	{
        List<LevelParams> ret = new List<LevelParams>();

        int count = Levels.Instance.levels.Count;
        // With zero or one level in total, the result stays an empty list.
        if (count > 1)
        {
            for (int i = 0; i < count; i++)
            {
                    // Locked levels are let in when the current region's config allows connecting
                    // to them.
                    if (MultiplayerConfigData.GetCanConnectToLockedLevels(NetworkUtils.CurrentRegion) || Levels.Instance.levels[i].levelPrefs.unlocked)
                    {
                        if (Levels.Instance.levels[i].multiplayerParams.availableInMultiplayer)
                        {
                            ret.Add(Levels.Instance.levels[i].levelParams);
                        }
                    }
            }
        }
        return ret;
	}
}
