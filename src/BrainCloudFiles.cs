/*
 * getAllFiles asks the backend for the player's file list, and the success callback rebuilds files
 * from the answer. An error is only logged, so files keeps what it held before.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Lists the player's files kept on the backend after each sign-in.
/// </summary>
public class BrainCloudFiles : MonoBehaviour
{
	public List<string> files = new List<string>();

	private static BrainCloudFiles instance;

	public static BrainCloudFiles Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<BrainCloudFiles>();
				if (instance == null)
				{
					instance = new GameObject("BrainCloudFiles").AddComponent<BrainCloudFiles>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void getAllFiles()
	{
		// The answer arrives later in OnSuccess_ListFiles, so files is stale until then.
		BrainCloudWrapper.GetBC().FileService.ListUserFiles(OnSuccess_ListFiles, OnError, null);
	}

	public void OnSuccess_ListFiles(string responseData, object cbObject)
	{
		// Cleared first so the list mirrors only the latest answer; if parsing then throws, it
		// stays empty or partly filled.
		files.Clear();
		// Expects data.fileList in the answer; a missing key throws here.
		JsonData fileList = JsonMapper.ToObject(responseData)["data"]["fileList"];
		for (int i = 0; i < fileList.Count; i++)
		{
			files.Add(fileList[i]["fileName"].ToString());
		}
	}

	public void OnError(int statusCode, int reasonCode, string responseData, object cbObject)
	{
		StaticHelpers.Log("BrainCloudFiles error " + statusCode + " reason " + reasonCode);
	}
}
