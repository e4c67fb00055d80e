using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Reads the game's global properties from the backend after each sign-in and keeps them by name.
/// </summary>
public class BrainCloudStats : MonoBehaviour
{
	public Dictionary<string, string> globalProperties = new Dictionary<string, string>();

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
	}

	public void OnSuccess_ReadProperties(string responseData, object cbObject)
	{
		JsonData properties = JsonMapper.ToObject(responseData)["data"];
		foreach (string name in properties.Keys)
		{
			globalProperties[name] = properties[name]["value"].ToString();
		}
	}

	public void OnError(int statusCode, int reasonCode, string responseData, object cbObject)
	{
		StaticHelpers.Log("BrainCloudStats error " + statusCode + " reason " + reasonCode);
	}
}
