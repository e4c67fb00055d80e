using UnityEngine;

/// <summary>
/// Remembers, in the prefs, whether an ad (or a screen shown in its place, such as the rater) has
/// been shown, so the next ad waits its turn.
/// </summary>
public class AdvancedAds : MonoBehaviour
{
	public const string AD_SHOWN_KEY = "adShown";

	private static AdvancedAds instance;

	public static AdvancedAds Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<AdvancedAds>();
				if (instance == null)
				{
					instance = new GameObject("AdvancedAds").AddComponent<AdvancedAds>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void SaveAdShown(bool shown)
	{
		SimpleCrypt.SetInt(AD_SHOWN_KEY, shown ? 1 : 0);
	}
}
