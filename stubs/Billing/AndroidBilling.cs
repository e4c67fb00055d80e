// Stands in for the Android in-app billing plug-in and its receipt check: nothing is bought; only a test marks a product paid.
using System.Collections.Generic;

public static class AndroidBilling
{
	/// <summary>
	/// Products paid and not consumed yet. The store sells nothing: only a test adds to it.
	/// </summary>
	public static List<string> paidProducts = new List<string>();
	internal static List<string> issuedReceipts = new List<string>();

	/// <summary>
	/// The store can be reached only while the device is online.
	/// </summary>
	public static bool init()
	{
		return UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable;
	}

	public static List<string> queryInventory()
	{
		return new List<string>(paidProducts);
	}

	/// <summary>
	/// Consumes a paid product and answers its receipt, or null when it was not paid.
	/// </summary>
	public static string consume(string productId)
	{
		if (!paidProducts.Remove(productId))
		{
			return null;
		}
		string receipt = "receipt-" + issuedReceipts.Count + "-" + productId;
		issuedReceipts.Add(receipt);
		return receipt;
	}

	/// <summary>
	/// A receipt is genuine when this store issued it.
	/// </summary>
	public static bool verifyReceipt(string receipt)
	{
		return issuedReceipts.Contains(receipt);
	}
}
