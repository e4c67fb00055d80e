/*
 * Keeps the Photon server settings' EnabledRegions bit mask in step with short region codes such
 * as "eu". Codes map to CloudRegionFlag bits through a dictionary that is filled on first use.
 * Regions can be set or cleared one at a time, replaced from a comma-separated list, or read back
 * as such a list. Each change deletes the PUNCloudBestRegion preference, which drops the cached
 * best region.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public static class NetworkRegionManager
{
	private static Dictionary<string, CloudRegionFlag> regionFlagMap = new Dictionary<string, CloudRegionFlag>();
	
	private static bool initialized = false;
	
	private static void initialize()
	{
		// The guard keeps the map from being filled twice; lookups call this first.
		if (initialized) return;
		
		regionFlagMap["eu"] = CloudRegionFlag.eu;
		regionFlagMap["us"] = CloudRegionFlag.us;
		regionFlagMap["asia"] = CloudRegionFlag.asia;
		regionFlagMap["jp"] = CloudRegionFlag.jp;
		regionFlagMap["au"] = CloudRegionFlag.au;
		
		initialized = true;
	}
	
	public static void SetRegion(string region, bool available)
	{
		initialize();
		
		// Unknown codes map to 0, so OR leaves the mask unchanged, and so does AND with ~0.
		CloudRegionFlag flag = GetRegionFlagFromString(region);
		
		if (available)
		{
			PhotonNetwork.PhotonServerSettings.EnabledRegions |= flag;
		}
		else
		{
			PhotonNetwork.PhotonServerSettings.EnabledRegions &= ~flag;
		}
		
		NetworkRegionManager.ClearCloudRegion();
	}

	public static bool CheckRegion(string region)
	{
		initialize();

		return (PhotonNetwork.PhotonServerSettings.EnabledRegions & GetRegionFlagFromString(region)) != 0;
	}
	
	public static void SetAvailableRegions(string regions)
	{
		// Clears every region first, so the result holds exactly the listed codes that are known;
		// an empty string leaves no region enabled.
		PhotonNetwork.PhotonServerSettings.EnabledRegions = (CloudRegionFlag)0;
		
		// Splits on commas only, and matching is case-sensitive, so " eu" or "EU" is treated as
		// unknown.
		string[] regionArr = regions.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
		
		foreach (string region in regionArr)
		{
			NetworkRegionManager.SetRegion(region, true);
		}
		
		NetworkRegionManager.ClearCloudRegion();
	}
	
	public static string GetAvailableRegions()
	{
		initialize();

		string output = string.Empty;
		
		foreach (string key in regionFlagMap.Keys)
		{
			if (CheckRegion(key))
			{
				output += key + ",";
			}
		}
		
		// Drops the trailing comma; when no region is enabled the result is an empty string.
		if (output.Length > 0)
		{
			output = output.Substring(0, output.Length - 1);
		}
		
		return output;
	}
	
	public static void ClearCloudRegion()
	{
		PlayerPrefs.DeleteKey("PUNCloudBestRegion");
	}
	
	private static CloudRegionFlag GetRegionFlagFromString(string region)
	{
		initialize();
		
		if (regionFlagMap.ContainsKey(region))
		{
			return regionFlagMap[region];
		}
		
		return (CloudRegionFlag)0;
	}
}
