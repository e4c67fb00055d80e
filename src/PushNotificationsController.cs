/*
 * Waits in a coroutine until the brainCloud client reports a signed-in session, then registers
 * this device's unique identifier as a GCM push token. Success sets deviceRegistered; an error
 * only logs its codes. The instance is found or created on first use and kept across scene loads.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Registers the device for push notifications with the backend once the player is signed in.
/// </summary>
public class PushNotificationsController : MonoBehaviour
{
	public bool registerTokenOnStart = true;
	public bool deviceRegistered;

	private static PushNotificationsController instance;

	public static PushNotificationsController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<PushNotificationsController>();
				if (instance == null)
				{
					instance = new GameObject("PushNotificationsController").AddComponent<PushNotificationsController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void registerDeviceAndroid()
	{
		// Stopping by the same name first leaves a single waiting coroutine, even when
		// registration is requested several times.
		StopCoroutine("registerWhenSignedIn");
		StartCoroutine("registerWhenSignedIn");
	}

	private IEnumerator registerWhenSignedIn()
	{
		// Polls once per frame, and waits indefinitely if the session never authenticates.
		while (!BrainCloudWrapper.GetBC().IsAuthenticated())
		{
			yield return null;
		}
		BrainCloudWrapper.GetBC().PushNotificationService.RegisterPushNotificationDeviceToken("GCM", SystemInfo.deviceUniqueIdentifier, OnSuccess_Register, OnError_Register, null);
	}

	public void OnSuccess_Register(string responseData, object cbObject)
	{
		deviceRegistered = true;
	}

	public void OnError_Register(int statusCode, int reasonCode, string responseData, object cbObject)
	{
		StaticHelpers.Log("Push registration error " + statusCode + " reason " + reasonCode);
	}
}
