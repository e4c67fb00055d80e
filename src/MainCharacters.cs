/*
 * Keeps the scene's character list across scene loads and moves each character's prefsParams to
 * and from prefs, passing its list index as the prefs slot.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The playable characters, as the scene lists them, with their state in prefs.
/// </summary>
public class MainCharacters : MonoBehaviour
{
	public List<CharacterData> characters = new List<CharacterData>();

	private static MainCharacters instance;

	public static MainCharacters Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<MainCharacters>();
				if (instance == null)
				{
					instance = new GameObject("MainCharacters").AddComponent<MainCharacters>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void loadDataFromPrefs()
	{
		for (int i = 0; i < characters.Count; i++)
		{
			// Loads by list index, so the order of the list decides which saved entry each
			// character reads.
			characters[i].prefsParams = StuffSingleton.loadParams(characters[i].prefsParams, PrefsKeys.StuffType.Character, i);
		}
	}

	public void saveCharacterPrefs(int index)
	{
		PrefsKeys.saveStuff(characters[index].prefsParams);
	}
}
