/*
 * Holds static multiplayer settings: send rate, round length, ping and idle kick limits, a
 * forced-update version string and four feature switches. The numeric properties clamp assigned
 * values into fixed bounds instead of rejecting them. The locked-level, private-game, free-play
 * and custom-game switches each pair a global value with a per-region dictionary. Each Get returns
 * the region's stored value if it was set, and otherwise the global one.
 */
using System;
using System.Collections.Generic;

public static class MultiplayerConfigData {
    public static string Version = "2.2.2";
    public static float ReconnectDelay = 2f;
    /// <summary>
    /// The default is 15, and SendRate clamps assigned values to the range 5 to 60.
    /// </summary>
    private static int sendRate = 15;
    private static int minSendRate = 5;
    private static int maxSendRate = 60;

    /// <summary>
    /// RoundTime keeps roundTime within 60 to 120, with 90 as the starting value.
    /// </summary>
    private static float minRoundTime = 60;
    private static float maxRoundTime = 120;
    private static float roundTime = 90;

    private static bool canConnectToLockedLevels = false;
    private static Dictionary<string, bool> canConnectToLockedLevelsPerRegion = new Dictionary<string, bool>();

    public static bool autokickForPing = false;
    /// <summary>
    /// The ping threshold has only a lower bound, so MinPingToKick raises anything under 100 to
    /// 100.
    /// </summary>
    private static int minPingToKick = 1000;
    private static int minMinPingToKick = 100;
    /// <summary>
    /// The average-ping factor has a floor of 2.5, enforced by MinPingAvgFactor.
    /// </summary>
    private static float minPingAvgFactor = 2.75f;
    private static float minMinPingAvgFactor = 2.5f;
    /// <summary>
    /// MinTimeToKick enforces a floor of 3.
    /// </summary>
    private static float minTimeToKick = 10f;
    private static float minMinTimeToKick = 3f;

    public static float idleTimeToKick = 100f;

    /// <summary>
    /// TimeCalculatingAvgPing clamps this value to the range 2 to 60.
    /// </summary>
    private static float timeCalculatingAvgPing = 4f;
    private static float minTimeCalculatingAvgPing = 2f;
    private static float maxTimeCalculatingAvgPing = 60f;

    /// <summary>
    /// Examples: assigning 0 stores 5, 90 stores 60, and 30 is kept.
    /// </summary>
    public static int SendRate{
        get { return sendRate; }
        set {
            if(value < minSendRate){
                sendRate = minSendRate;
            } else if(value > maxSendRate){
                sendRate = maxSendRate;
            } else{
                sendRate = value;
            }
        }
    }

    /// <summary>
    /// Examples: assigning 50 stores 100, while 5000 is kept because there is no upper bound.
    /// </summary>
    public static int MinPingToKick{
        get { return minPingToKick; }
        set {
            if(value < minMinPingToKick){
                minPingToKick = minMinPingToKick;
            } else {
                minPingToKick = value;
            }
        }
    }

    public static float MinPingAvgFactor{
        get { return minPingAvgFactor; }
        set {
            if(value < minMinPingAvgFactor){
                minPingAvgFactor = minMinPingAvgFactor;
            } else {
                minPingAvgFactor = value;
            }
        }
    }

    public static float MinTimeToKick {
        get { return minTimeToKick; }
        set{
            if(value < minMinTimeToKick){
                minTimeToKick = minMinTimeToKick;
            } else {
                minTimeToKick = value;
            }
        }
    }

    /// <summary>
    /// Examples: assigning 1 stores 2, 75 stores 60, and 4 is kept.
    /// </summary>
    public static float TimeCalculatingAvgPing{
        get { return timeCalculatingAvgPing; }
        set {
            if(value > maxTimeCalculatingAvgPing){
                timeCalculatingAvgPing = maxTimeCalculatingAvgPing;
            } else if(value < minTimeCalculatingAvgPing) {
                timeCalculatingAvgPing = minTimeCalculatingAvgPing;
            } else {
                timeCalculatingAvgPing = value;
            }
        }
    }

    /// <summary>
    /// Examples: assigning 45 stores 60, 200 stores 120, and 90 is kept.
    /// </summary>
    public static float RoundTime{
        get { return roundTime; }
        set {
            if(value < minRoundTime){
                roundTime = minRoundTime;
            } else if(value > maxRoundTime){
                roundTime = maxRoundTime;
            } else {
                roundTime = value;
            }
        }
    }

    public static bool modifyRegions = false;

    public static string versionsForceingUpdate = String.Empty;

    /// <summary>
    /// This global value is the fallback for regions that have no entry in
    /// GetCanConnectToLockedLevels.
    /// </summary>
    public static bool CanConnectToLockedLevels {
        get { return canConnectToLockedLevels; }
        set { canConnectToLockedLevels = value; }
    }

    public static void SetCanConnectToLockedLevels(string region, bool value){
        canConnectToLockedLevelsPerRegion[region] = value;
    }

    /// <summary>
    /// Example: after SetCanConnectToLockedLevels("eu", true) with the global value false, "eu"
    /// gets true and every other region gets false.
    /// </summary>
    public static bool GetCanConnectToLockedLevels(string region){
        if(canConnectToLockedLevelsPerRegion.ContainsKey(region)){
            return canConnectToLockedLevelsPerRegion[region];
        } else {
            return CanConnectToLockedLevels;
        }
    }

    public static bool privateGamesEnabled = false;
    private static Dictionary<string, bool> privateGamesEnabledPerRegion = new Dictionary<string, bool>();

    public static void SetPrivateGamesEnabled(string region, bool value){
        privateGamesEnabledPerRegion[region] = value;
    }

    public static bool GetPrivateGamesEnabled(string region){
        if(privateGamesEnabledPerRegion.ContainsKey(region)){
            return privateGamesEnabledPerRegion[region];
        } else {
            return privateGamesEnabled;
        }
    }



    public static bool freePlayEnabled = false;
    private static Dictionary<string, bool> freePlayEnabledPerRegion = new Dictionary<string, bool>();

    public static void SetFreePlayEnabled(string region, bool value){
        freePlayEnabledPerRegion[region] = value;
    }
    
    public static bool GetFreePlayEnabled(string region){
        if(freePlayEnabledPerRegion.ContainsKey(region)){
            return freePlayEnabledPerRegion[region];
        } else {
            return freePlayEnabled;
        }
    }



    /// <summary>
    /// This is the only one of the four feature switches that starts as true.
    /// </summary>
    public static bool customGamesEnabled = true;
    private static Dictionary<string, bool> customGamesEnabledPerRegion = new Dictionary<string, bool>();

    public static void SetCustomGamesEnabled(string region, bool value){
        customGamesEnabledPerRegion[region] = value;
    }

    public static bool GetCustomGamesEnabled(string region){
        if(customGamesEnabledPerRegion.ContainsKey(region)){
            return customGamesEnabledPerRegion[region];
        } else {
            return customGamesEnabled;
        }
    }

}
