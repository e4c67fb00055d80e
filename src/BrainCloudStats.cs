/*
 * ReadGlobalProperties sends up to three independent backend requests, whose callbacks may arrive
 * in any order. Properties are dispatched through the settings and regionSettings tables,
 * attributes go to CloudAttributes, and statistics go to CloudStatistics. Statistics are read only
 * when the profile id stored in PlayerPrefs differs from the signed-in one. A successful read
 * stores that id, so later sign-ins to the same account skip the read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// After each sign-in: applies the game's global properties to the settings they name, saves the player's
/// attributes to the prefs, and, when the account is not the one whose statistics the prefs hold (an existing
/// account signed into on this device), saves its statistics to the prefs before any are sent up.
/// </summary>
public class BrainCloudStats : MonoBehaviour
{
	/// <summary>
	/// The PlayerPrefs key that holds the profile id whose statistics were last saved to the prefs.
	/// </summary>
	private const string statisticsProfileId = "statisticsProfileId";

	// A property named after the setting sets it; one named setting_region (e.g. tier1enabled_eu) sets the region's value.
	private static Dictionary<string, Action<string>> settings = new Dictionary<string, Action<string>>
	{
		{ "SendRate", Int(v => MultiplayerConfigData.SendRate = v) },
		{ "RoundTime", Float(v => MultiplayerConfigData.RoundTime = v) },
		{ "MinPingToKick", Int(v => MultiplayerConfigData.MinPingToKick = v) },
		{ "MinPingAvgFactor", Float(v => MultiplayerConfigData.MinPingAvgFactor = v) },
		{ "MinTimeToKick", Float(v => MultiplayerConfigData.MinTimeToKick = v) },
		{ "TimeCalculatingAvgPing", Float(v => MultiplayerConfigData.TimeCalculatingAvgPing = v) },
		{ "autokickForPing", Bool(v => MultiplayerConfigData.autokickForPing = v) },
		{ "idleTimeToKick", Float(v => MultiplayerConfigData.idleTimeToKick = v) },
		{ "modifyRegions", Bool(v => MultiplayerConfigData.modifyRegions = v) },
		{ "versionsForceingUpdate", v => MultiplayerConfigData.versionsForceingUpdate = v },
		{ "CanConnectToLockedLevels", Bool(v => MultiplayerConfigData.CanConnectToLockedLevels = v) },
		{ "privateGamesEnabled", Bool(v => MultiplayerConfigData.privateGamesEnabled = v) },
		{ "freePlayEnabled", Bool(v => MultiplayerConfigData.freePlayEnabled = v) },
		{ "customGamesEnabled", Bool(v => MultiplayerConfigData.customGamesEnabled = v) },
		{ "tier1enabled", Bool(v => MatchmakingConfigData.tier1enabled = v) },
		{ "tier3enabled", Bool(v => MatchmakingConfigData.tier3enabled = v) },
		{ "maxGamesWonTier1A", Int(v => MatchmakingConfigData.maxGamesWonTier1A = v) },
		{ "maxCharacterPowerTier1A", Float(v => MatchmakingConfigData.maxCharacterPowerTier1A = v) },
		{ "maxGamesWonTier1B", Int(v => MatchmakingConfigData.maxGamesWonTier1B = v) },
		{ "maxCharacterPowerTier1B", Float(v => MatchmakingConfigData.maxCharacterPowerTier1B = v) },
		{ "minCharacterPowerTier3", Float(v => MatchmakingConfigData.minCharacterPowerTier3 = v) },
		{ "AvailableRegions", NetworkRegionManager.SetAvailableRegions },
	};

	/// <summary>
	/// Keyed by the part of the name before the underscore; the action gets the region and the
	/// parsed bool.
	/// </summary>
	private static Dictionary<string, Action<string, bool>> regionSettings = new Dictionary<string, Action<string, bool>>
	{
		{ "CanConnectToLockedLevels", MultiplayerConfigData.SetCanConnectToLockedLevels },
		{ "privateGamesEnabled", MultiplayerConfigData.SetPrivateGamesEnabled },
		{ "freePlayEnabled", MultiplayerConfigData.SetFreePlayEnabled },
		{ "customGamesEnabled", MultiplayerConfigData.SetCustomGamesEnabled },
		{ "tier1enabled", MatchmakingConfigData.SetTier1Enabled },
		{ "tier3enabled", MatchmakingConfigData.SetTier3Enabled },
	};

	/// <summary>
	/// These wrappers parse the property text and skip the setter when parsing fails, so a value
	/// such as "abc" for SendRate leaves the setting unchanged without any error.
	/// </summary>
	private static Action<string> Int(Action<int> set) { return s => { int v; if (int.TryParse(s, out v)) set(v); }; }
	private static Action<string> Float(Action<float> set) { return s => { float v; if (float.TryParse(s, out v)) set(v); }; }
	private static Action<string> Bool(Action<bool> set) { return s => { bool v; if (bool.TryParse(s, out v)) set(v); }; }

	private static BrainCloudStats instance;

	public static BrainCloudStats Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<BrainCloudStats>();
				if (instance == null)
				{
					instance = new GameObject("BrainCloudStats").AddComponent<BrainCloudStats>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void ReadGlobalProperties()
	{
		BrainCloudWrapper.GetBC().GlobalAppService.ReadProperties(OnSuccess_ReadProperties, OnError, null);
		BrainCloudWrapper.GetBC().PlayerStateService.GetAttributes(OnSuccess_ReadAttributes, OnError, null);
		// The profile id also goes to ReadAllPlayerStats as the callback object, so
		// OnSuccess_ReadStats records the profile that was actually read.
		string profileId = BrainCloudWrapper.GetInstance().GetStoredProfileId();
		// On a first sign-in the stored id is missing, so the statistics are always read.
		if (PlayerPrefs.GetString(statisticsProfileId) != profileId)
		{
			BrainCloudWrapper.GetBC().PlayerStatisticsService.ReadAllPlayerStats(OnSuccess_ReadStats, OnError, profileId);
		}
	}

	public void OnSuccess_ReadProperties(string responseData, object cbObject)
	{
		JsonData properties = JsonMapper.ToObject(responseData)["data"];
		foreach (string name in properties.Keys)
		{
			// Each property's text is taken from its value field, whatever its JSON type.
			string value = properties[name]["value"].ToString();
			string[] parts = name.Split('_');
			bool on;
			// An exact name match comes first. "tier1enabled" sets the global flag, while
			// "tier1enabled_eu" splits into tier1enabled and eu and sets that region's value.
			// Names with two underscores, unknown names and region values that are not bools are
			// ignored.
			if (settings.ContainsKey(name))
			{
				settings[name](value);
			}
			else if (parts.Length == 2 && regionSettings.ContainsKey(parts[0]) && bool.TryParse(value, out on))
			{
				regionSettings[parts[0]](parts[1], on);
			}
		}
	}

	public void OnSuccess_ReadAttributes(string responseData, object cbObject)
	{
		CloudAttributes.saveAttributesFromCloudToPrefs(JsonMapper.ToObject(responseData)["data"]["attributes"]);
	}

	public void OnSuccess_ReadStats(string responseData, object cbObject)
	{
		// The statistics are saved first and the id only afterwards, so a read that fails leaves
		// the old id in place and the next sign-in tries again.
		CloudStatistics.saveStatsFromCloudToPrefs(JsonMapper.ToObject(responseData)["data"]["statistics"]);
		PlayerPrefs.SetString(statisticsProfileId, (string)cbObject);
	}

	/// <summary>
	/// All three requests share this handler, which only logs; settings and prefs keep their
	/// previous values.
	/// </summary>
	public void OnError(int statusCode, int reasonCode, string responseData, object cbObject)
	{
		StaticHelpers.Log("BrainCloudStats error " + statusCode + " reason " + reasonCode);
	}
}
