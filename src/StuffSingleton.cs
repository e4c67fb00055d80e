using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hats, collars, glasses and shoes of the game, as the scene lists them, with their state in prefs.
/// </summary>
public class StuffSingleton : MonoBehaviour
{
	public List<StuffData> hats = new List<StuffData>();
	public List<StuffData> collars = new List<StuffData>();
	public List<StuffData> glasses = new List<StuffData>();
	public List<StuffData> shoes = new List<StuffData>();

	private static StuffSingleton instance;

	public static StuffSingleton Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<StuffSingleton>();
				if (instance == null)
				{
					instance = new GameObject("StuffSingleton").AddComponent<StuffSingleton>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void loadDataFromPrefs()
	{
		loadList(hats, PrefsKeys.StuffType.Hat);
		loadList(collars, PrefsKeys.StuffType.Collar);
		loadList(glasses, PrefsKeys.StuffType.Glasses);
		loadList(shoes, PrefsKeys.StuffType.Shoes);
	}

	private void loadList(List<StuffData> list, PrefsKeys.StuffType type)
	{
		for (int i = 0; i < list.Count; i++)
		{
			list[i].prefsParams = loadParams(list[i].prefsParams, type, i);
		}
	}

	// a character or item is saved under its type and its place in its list; its scene state is what prefs start with
	public static StuffParams loadParams(StuffParams sceneParams, PrefsKeys.StuffType type, int number)
	{
		sceneParams.type = type;
		sceneParams.number = number;
		PrefsKeys.initializeStuff(sceneParams);
		return PrefsKeys.getStuffParams(type, number);
	}

	public void saveStuffPrefs(int index, PrefsKeys.StuffType type)
	{
		List<StuffData> list = hats;
		if (type == PrefsKeys.StuffType.Collar)
		{
			list = collars;
		}
		else if (type == PrefsKeys.StuffType.Glasses)
		{
			list = glasses;
		}
		else if (type == PrefsKeys.StuffType.Shoes)
		{
			list = shoes;
		}
		PrefsKeys.saveStuff(list[index].prefsParams);
	}
}
