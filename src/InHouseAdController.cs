using UnityEngine;

/// <summary>
/// The game's own ads. A scene can turn them off until the next scene is loaded.
/// </summary>
public class InHouseAdController : MonoBehaviour
{
	public bool adsDisabledInThisScene;

	private static InHouseAdController instance;

	public static InHouseAdController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<InHouseAdController>();
				if (instance == null)
				{
					instance = new GameObject("InHouseAdController").AddComponent<InHouseAdController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void disableShowingAdsInThisScene()
	{
		adsDisabledInThisScene = true;
	}

	private void OnLevelWasLoaded(int level)
	{
		adsDisabledInThisScene = false;
	}
}
