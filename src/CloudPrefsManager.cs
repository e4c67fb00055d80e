using UnityEngine;
using LitJson;

/// <summary>
/// Keeps the cloud copy of the player's statistics and attributes in step with the prefs after
/// the events that change them (something bought, a time challenge ended), while the player is
/// signed in: the statistics go up as increments over the cloud's numbers, the attributes as they
/// are, and the cloud's answers are saved back to the prefs.
/// </summary>
public class CloudPrefsManager : MonoBehaviour
{
	private static CloudPrefsManager instance;

	public static CloudPrefsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<CloudPrefsManager>();
				if (instance == null)
				{
					instance = new GameObject("CloudPrefsManager").AddComponent<CloudPrefsManager>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void stuffBought()
	{
		sendToCloud();
	}

	public void timeChallengeEnd()
	{
		sendToCloud();
	}

	private void sendToCloud()
	{
		if (!BrainCloudWrapper.GetBC().IsAuthenticated())
		{
			return;
		}
		BrainCloudWrapper.GetBC().PlayerStatisticsService.ReadAllPlayerStats(OnSuccess_ReadStats, OnError, null);
		string attributes = new CloudAttributes().loadFromCurrentPrefs().ToString();
		BrainCloudWrapper.GetBC().PlayerStateService.UpdateAttributes(attributes, false, OnSuccess_UpdateAttributes, OnError, null);
	}

	public void OnSuccess_ReadStats(string responseData, object cbObject)
	{
		JsonData cloudStats = JsonMapper.ToObject(responseData)["data"]["statistics"];
		string increments = new CloudStatistics().getIncrementValues(cloudStats).ToString();
		BrainCloudWrapper.GetBC().PlayerStatisticsService.IncrementPlayerStats(increments, OnSuccess_IncrementStats, OnError, null);
	}

	public void OnSuccess_IncrementStats(string responseData, object cbObject)
	{
		CloudStatistics.saveStatsFromCloudToPrefs(JsonMapper.ToObject(responseData)["data"]["statistics"]);
	}

	public void OnSuccess_UpdateAttributes(string responseData, object cbObject)
	{
		CloudAttributes.saveAttributesFromCloudToPrefs(JsonMapper.ToObject(responseData)["data"]["attributes"]);
	}

	public void OnError(int statusCode, int reasonCode, string responseData, object cbObject)
	{
		StaticHelpers.Log("CloudPrefsManager error " + statusCode + " reason " + reasonCode + ": " + responseData);
	}
}
