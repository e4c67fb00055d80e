/*
 * Holds static matchmaking settings: global tier 1 and tier 3 switches with per-region overrides,
 * plus limits on games won and character power. Each Get method returns the region's stored value
 * if one was set, and otherwise the global flag. Each Set method adds or overwrites the region's
 * value.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public static class MatchmakingConfigData {
    public static bool tier1enabled = false;
    public static bool tier3enabled = false;

    /// <summary>
    /// Keys are region strings compared exactly. Dictionary throws on a null key, so a null region
    /// fails in both Get and Set.
    /// </summary>
    private static Dictionary<string, bool> tier1enabledPerRegion = new Dictionary<string, bool>();
    private static Dictionary<string, bool> tier3enabledPerRegion = new Dictionary<string, bool>();

    public static int maxGamesWonTier1A = 3;
    public static float maxCharacterPowerTier1A = 2000;

    public static int maxGamesWonTier1B = 15;
    public static float maxCharacterPowerTier1B = 500;

    public static float minCharacterPowerTier3 = 800;

    public static void SetTier1Enabled(string region, bool value){
        tier1enabledPerRegion[region] = value;
    }

    public static bool GetTier1Enabled(string region){
        if(tier1enabledPerRegion.ContainsKey(region)){
            return tier1enabledPerRegion[region];
        } else {
            return tier1enabled;
        }
    }

    public static void SetTier3Enabled(string region, bool value){
        tier3enabledPerRegion[region] = value;
    }

    public static bool GetTier3Enabled(string region){
        if(tier3enabledPerRegion.ContainsKey(region)){
            return tier3enabledPerRegion[region];
        } else {
            return tier3enabled;
        }
    }
}
