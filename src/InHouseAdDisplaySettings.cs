using UnityEngine;

/// <summary>
/// The special event (such as "PAUSE") during which the game's own ads may show; none when null.
/// </summary>
public class InHouseAdDisplaySettings : MonoBehaviour
{
	public string specialEvent;

	private static InHouseAdDisplaySettings instance;

	public static InHouseAdDisplaySettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<InHouseAdDisplaySettings>();
				if (instance == null)
				{
					instance = new GameObject("InHouseAdDisplaySettings").AddComponent<InHouseAdDisplaySettings>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void enableSpecialEvent(string eventName)
	{
		specialEvent = eventName;
	}

	public void disableSpecialEvent()
	{
		specialEvent = null;
	}
}
