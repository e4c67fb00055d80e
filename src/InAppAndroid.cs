/// <summary>
/// The Android store: consumes what the player has paid for, gives its gold and gems and has
/// the purchase verified.
/// </summary>
public static class InAppAndroid
{
	public static void consumeInventory()
	{
		foreach (string productId in AndroidBilling.queryInventory())
		{
			string receipt = AndroidBilling.consume(productId);
			if (receipt == null)
			{
				continue;
			}
			PrefsKeysMain.setGold(PrefsKeysMain.getGold() + InAppValues.getGold(productId));
			PrefsKeysMain.setGems(PrefsKeysMain.getGems() + InAppValues.getGems(productId));
			InAppVerifier.Instance.purchaseMade(productId, receipt);
		}
	}
}
