using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Verifies the store's purchases while the player is signed in to the backend. A purchase not
/// verified yet stays pending for IapVerifyRetrier; a forged receipt is reported as fraud and the
/// fraud popup asks the player whether to check it again (yes) or drop it (no).
/// </summary>
public class InAppVerifier : MonoBehaviour
{
	public List<string> pendingInapps = new List<string>();
	public List<string> pendingReceipts = new List<string>();
	public string fraudInapp;
	public string fraudReceipt;
	// the tries of each purchase, by its receipt
	private Dictionary<string, int> verifyIterations = new Dictionary<string, int>();

	private static InAppVerifier instance;

	public static InAppVerifier Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<InAppVerifier>();
				if (instance == null)
				{
					instance = new GameObject("InAppVerifier").AddComponent<InAppVerifier>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void purchaseMade(string inappID, string receipt)
	{
		BrainCloudConnect connect = FindObjectOfType<BrainCloudConnect>();
		VerifiedPurchaseController.PurchaseSuccessfull(connect != null && connect.IsAuthenticated(), connect != null && connect.IsEmailAuthenticated(), PlayerPrefs.GetString("user_email"));
		pendingInapps.Add(inappID);
		pendingReceipts.Add(receipt);
		verifyPending();
	}

	/// <summary>
	/// Tries every pending purchase once.
	/// </summary>
	public void verifyPending()
	{
		for (int i = pendingInapps.Count - 1; i >= 0; i--)
		{
			if (verify(pendingInapps[i], pendingReceipts[i]))
			{
				pendingInapps.RemoveAt(i);
				pendingReceipts.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Answers whether the purchase got an answer (verified or fraud); without a signed-in
	/// player it times out and stays pending.
	/// </summary>
	private bool verify(string inappID, string receipt)
	{
		BrainCloudConnect connect = FindObjectOfType<BrainCloudConnect>();
		bool loggedIn = connect != null && connect.IsAuthenticated();
		bool isEmail = connect != null && connect.IsEmailAuthenticated();
		string email = PlayerPrefs.GetString("user_email");
		int verifyIteration;
		verifyIterations.TryGetValue(receipt, out verifyIteration);
		verifyIteration++;
		verifyIterations[receipt] = verifyIteration;
		VerifiedPurchaseController.TryVerify(loggedIn, isEmail, email, inappID, verifyIteration);
		if (!loggedIn || !ConnectionChecker.isConnectedToInternet())
		{
			VerifiedPurchaseController.NoResponseTimeout(loggedIn, isEmail, email, inappID, verifyIteration);
			return false;
		}
		if (AndroidBilling.verifyReceipt(receipt))
		{
			VerifiedPurchaseController.VerifiedInapp(loggedIn, isEmail, email, inappID, receipt, verifyIteration, true);
		}
		else
		{
			VerifiedPurchaseController.VerifiedFraud(loggedIn, isEmail, email, inappID, verifyIteration, 400, 0, true);
			fraudInapp = inappID;
			fraudReceipt = receipt;
			InfoFeedback.Instance.showFradulentPopup();
		}
		return true;
	}

	/// <summary>
	/// The player asks for the purchase to be checked again.
	/// </summary>
	public void handleYesFraudPopup()
	{
		if (fraudInapp != null)
		{
			pendingInapps.Add(fraudInapp);
			pendingReceipts.Add(fraudReceipt);
			fraudInapp = null;
			IapVerifyRetrier.Instance.startRetryCoroutine();
		}
	}

	/// <summary>
	/// The player drops the purchase.
	/// </summary>
	public void handleNoFraudPopup()
	{
		fraudInapp = null;
		fraudReceipt = null;
	}
}
