/*
 * Runs one persistent retry loop: every RETRY_AUTHENTICATE_TIMEOUT seconds of real time it has
 * InAppVerifier try its pending purchases again, and it stops once none is left.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Retries the verification of the pending purchases every RETRY_AUTHENTICATE_TIMEOUT seconds
/// until none is left.
/// </summary>
public class IapVerifyRetrier : MonoBehaviour
{
	private static IapVerifyRetrier instance;

	public static IapVerifyRetrier Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<IapVerifyRetrier>();
				if (instance == null)
				{
					instance = new GameObject("IapVerifyRetrier").AddComponent<IapVerifyRetrier>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void startRetryCoroutine()
	{
		// Stopping by name first means a second start restarts the wait instead of running two
		// loops.
		StopCoroutine("retryVerification");
		StartCoroutine("retryVerification");
	}

	private IEnumerator retryVerification()
	{
		while (InAppVerifier.Instance.pendingInapps.Count > 0)
		{
			float startTime = Time.realtimeSinceStartup;
			// Real time, so the wait goes on while timeScale is zero.
			while (Time.realtimeSinceStartup < startTime + VerifiedPurchaseConfigData.RETRY_AUTHENTICATE_TIMEOUT)
			{
				yield return null;
			}
			InAppVerifier.Instance.verifyPending();
		}
	}
}
