using UnityEngine;
using LitJson;

/// <summary>
/// Keeps the cloud copy of the player's statistics and attributes in step with the prefs after
/// the events that change them (something bought, a time challenge ended), while the player is
/// signed in: the statistics go up as increments over the cloud's numbers, the attributes as they
/// are. The answers are not read back. The attributes sent carry the prefs' isHacker (CloudAttributes
/// does not load it), so reading them back at sign-in keeps a marked player marked.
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
		CloudAttributes attributes = new CloudAttributes();
		attributes.isHacker = PrefsKeysMultiplayer.getIsHacker();
		BrainCloudWrapper.GetBC().PlayerStateService.UpdateAttributes(attributes.loadFromCurrentPrefs().ToString(), false, null, OnError, null);
	}

	public void OnSuccess_ReadStats(string responseData, object cbObject)
	{
		JsonData cloudStats = JsonMapper.ToObject(responseData)["data"]["statistics"];
		string increments = new CloudStatistics().getIncrementValues(cloudStats).ToString();
		BrainCloudWrapper.GetBC().PlayerStatisticsService.IncrementPlayerStats(increments, null, OnError, null);
	}

	public void OnError(int statusCode, int reasonCode, string responseData, object cbObject)
	{
		StaticHelpers.Log("CloudPrefsManager error " + statusCode + " reason " + reasonCode + ": " + responseData);
	}
}
