using UnityEngine;

/// <summary>
/// The game's local notifications. The engine's local notifications (NotificationServices) exist
/// on iOS only, so on this Android build the main menu's start state has nothing to cancel.
/// </summary>
public class NotificationController : MonoBehaviour
{
	private static NotificationController instance;

	public static NotificationController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<NotificationController>();
				if (instance == null)
				{
					instance = new GameObject("NotificationController").AddComponent<NotificationController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void StartState()
	{
		StaticHelpers.Log("Notifications: start state");
	}
}
