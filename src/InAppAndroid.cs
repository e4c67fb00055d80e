/// <summary>
/// The Android store: consumes what the player has paid for, gives its gold and gems (and the first purchase's gift), counts the
/// purchase and has it verified.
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
			int gold = InAppValues.getGold(productId);
			int gems = InAppValues.getGems(productId);
			float cost = InAppValues.getCost(productId);
			PrefsKeysMain.setGold(PrefsKeysMain.getGold() + gold);
			PrefsKeysMain.setGems(PrefsKeysMain.getGems() + gems);
			PrefsKeysMain.setTotalGoldBought(PrefsKeysMain.getTotalGoldBought() + gold);
			PrefsKeysMain.setTotalGemsBought(PrefsKeysMain.getTotalGemsBought() + gems);
			PrefsKeysMain.setInapsBought(PrefsKeysMain.getInapsBought() + 1);
			if (PrefsKeysMain.getInapsBought() == 1)
			{
				InfoFeedback.Instance.addFirstInappGift();
			}
			PrefsKeysMain.setInapsValue(PrefsKeysMain.getInapsValue() + cost);
			PrefsKeysMain.setLastInappValue(cost);
			PrefsKeysMain.setLastInappGameplayTime(PrefsKeysMain.getTotalTimePlayed());
			InAppVerifier.Instance.purchaseMade(productId, receipt);
		}
	}
}
