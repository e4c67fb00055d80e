using UnityEngine;

/// <summary>
/// The graphics quality chosen in the settings (saved in prefs) and what depends on it.
/// </summary>
public class QualityController : MonoBehaviour
{
	// Seconds the level waits, behind its loading screen, before it initializes.
	public float timeToLaunchGame = 1f;

	private static QualityController instance;

	public static QualityController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<QualityController>();
				if (instance == null)
				{
					instance = new GameObject("QualityController").AddComponent<QualityController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public int QualityLevel
	{
		get { return PrefsKeysMain.getQuality(); }
	}

	public float getTimeToLaunchGame()
	{
		return timeToLaunchGame;
	}
}
