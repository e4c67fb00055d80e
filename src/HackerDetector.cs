/*
 * Flags a player as cheating when stored gold or gems exceed limits derived from the largest
 * in-app pack, and keeps that flag in PrefsKeysMultiplayer. detetecIfIsHacker loads balances, play
 * time and the InApp_7 amounts into static fields that resourcesHacker then compares. A hit goes
 * through setPlayerIsHacker, which reports to analytics before storing the flag.
 */
using UnityEngine;

public static class HackerDetector {

    private static float minTimePlayedRequired = 3600; //1 hour in seconds
    private static float maxGemsPerPlayer;
    private static float maxGoldPerPlayer;
    private static int currentGold, currentGems;
    private static float timePlayed;
    private static float gemsForHighiestInapp, goldForHighiestInapp;

    private static bool playerIsHacker, playerIsHackerInPrefs;
	
	public static bool detetecIfIsHacker(){
        playerIsHackerInPrefs = getIsHackerPrefs();
        // A flag stored by an earlier check returns at once, skipping the balance check and the
        // analytics report.
        if (playerIsHackerInPrefs)
        {
            return true;
        }

        currentGems = PrefsKeysMain.getGems();
        currentGold = PrefsKeysMain.getGold();
        timePlayed = PrefsKeysMain.getTotalTimePlayed();
        gemsForHighiestInapp = InAppValues.getGems(InAppValues.InAppType.InApp_7);
        goldForHighiestInapp = InAppValues.getGold(InAppValues.InAppType.InApp_7);
        // With InApp_7 at 2200 gems and 150000 gold, the caps come to 6600 gems and 600000 gold.
        maxGemsPerPlayer = gemsForHighiestInapp * 3;
        maxGoldPerPlayer = goldForHighiestInapp * 4;
        playerIsHacker = false;

        if (resourcesHacker())
        {
            playerIsHacker = true;
        }

        if (playerIsHacker)
        {
            setPlayerIsHacker(false);
        }

        return playerIsHacker;
    }

    public static void setPlayerIsNotHacker()
    {
        setIsHackerPrefs(false);
    }
    public static void setPlayerIsHacker(bool fromInapp = false)
    {
        bool hasBeenSetAsHackerBefore = getIsHackerPrefs();
        // The flag is read before it is written, so the second argument is true only the first
        // time this player is flagged.
        AnalyticsController.reportHacker(true, !hasBeenSetAsHackerBefore, fromInapp);
        setIsHackerPrefs(true);
    }

    private static bool getIsHackerPrefs()
    {
        return PrefsKeysMultiplayer.getIsHacker();
    }

    private static void setIsHackerPrefs(bool isHacker)
    {
        PrefsKeysMultiplayer.setIsHacker(isHacker);
    }

    private static bool resourcesHacker()
    {
        bool currentGoldHacker = currentGold > maxGoldPerPlayer;
        bool currentGemsHacker = currentGems > maxGemsPerPlayer;
        // With under 3600 seconds played, half the gold cap or two thirds of the gem cap is
        // enough: more than 300000 gold or more than 4400 gems.
        bool timePlayedHacker = (currentGold > maxGoldPerPlayer/2 || currentGems > maxGemsPerPlayer/1.5f) && timePlayed < minTimePlayedRequired;

        if (currentGoldHacker ||
           currentGemsHacker ||
           timePlayedHacker)
        {
            return true;
        }
        return false;
    }
}
