/*
 * Tests in-app purchase handling on Android. Paid products are consumed into gold and gems and
 * verified through the backend once signed in. Each outcome, whether success, timeout, error,
 * fraud or special offer, sends its own report. The flow tests call MenusScene.Feedback first.
 * signIn adds the Connect object and requires it to be authenticated right after it is added.
 */
using UnityEngine;
using Xunit;

public class J06_PurchaseVerification
{
	const string StarterPack = "mixed_pack_2_dog";

	static void signIn()
	{
		new GameObject("Connect").AddComponent<BrainCloudConnect>();
		Assert.True(BrainCloudConnect.Instance.IsAuthenticated());
	}

	[Fact]
	public void J06_PaidPackIsGivenVerifiedAndTurnsAdsOff()
	{
		Engine.Reset();
		MenusScene.Feedback();
		signIn();
		PrefsKeysMain.setAdsEnabled(true);
		// Consuming with nothing paid grants nothing.
		InAppAndroid.consumeInventory();
		Assert.Equal(0, PrefsKeysMain.getGold());

		AndroidBilling.paidProducts.Add(StarterPack);
		// The second consume must not grant the pack again. 8000 gold and 15 gems come from a
		// single purchase, counted once, and ads are turned off.
		InAppAndroid.consumeInventory();
		InAppAndroid.consumeInventory();

		Assert.Equal(8000, PrefsKeysMain.getGold());
		Assert.Equal(15, PrefsKeysMain.getGems());
		Assert.Equal(1, PrefsKeysMain.getinapsVerifiedBought());
		Assert.Equal(1, PrefsKeysMain.getInapsBought());
		Assert.Equal(1.99f, PrefsKeysMain.getinapsVerifiedValue(), 3);
		Assert.False(PrefsKeysMain.getAdsEnabled());
		Assert.Single(Reports.Of("reportPurchaseSuccessful"));
		Assert.Equal(InAppValues.getName(StarterPack), Assert.Single(Reports.Of("reportFirstInapp"))["name"]);
		// The report carries the cost as 2, while the stored verified value keeps 1.99.
		Assert.Equal(2, Assert.Single(Reports.Of("reportVerifiedInapp"))["cost"]);
		Assert.False(PrefsKeysMultiplayer.getIsHacker());
	}

	[Fact]
	public void J06_UnverifiedPurchaseWaitsForSignInAndIsRetried()
	{
		Engine.Reset();
		MenusScene.Feedback();
		// Without sign-in, verification times out and the purchase stays pending. After signing
		// in, the retry coroutine verifies it within 31 simulated seconds, using two attempts, and
		// the pending list empties.
		AndroidBilling.paidProducts.Add(StarterPack);
		InAppAndroid.consumeInventory();

		Assert.Single(Reports.Of("reportVerificationTimeout"));
		Assert.Empty(Reports.Of("reportVerifiedInapp"));

		signIn();
		IapVerifyRetrier.Instance.startRetryCoroutine();
		Engine.Run(31f, 1f);

		Assert.Single(Reports.Of("reportVerifiedInapp"));
		Assert.Empty(InAppVerifier.Instance.pendingInapps);
		Assert.Equal(2, Reports.Of("reportVerificationAttempt").Count);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J06_FraudIsReportedAndMarksThePlayerWhenConfigured(bool markAsHacker)
	{
		Engine.Reset();
		bool saved = VerifiedPurchaseConfigData.FRAUD_MARK_AS_HACKER;
		// The config flag is static, so it is restored in finally to keep other tests unaffected.
		VerifiedPurchaseConfigData.FRAUD_MARK_AS_HACKER = markAsHacker;
		try
		{
			VerifiedPurchaseController.VerifiedFraud(true, false, "", StarterPack, 1, 400, 0, true);
		}
		finally
		{
			VerifiedPurchaseConfigData.FRAUD_MARK_AS_HACKER = saved;
		}

		Assert.Equal(StarterPack, Assert.Single(Reports.Of("reportVerifiedFraud"))["id"]);
		Assert.Equal(markAsHacker, PrefsKeysMultiplayer.getIsHacker());
		Assert.Equal(markAsHacker ? 1 : 0, Reports.Of("reportHacker").Count);
	}

	[Theory]
	[InlineData("timeout", "reportVerificationTimeout")]
	[InlineData("error", "reportVerificationError")]
	[InlineData("firstOffer", "specialOfferVerifiedInapp")]
	public void J06_EachOutcomeIsReported(string outcome, string report)
	{
		Engine.Reset();
		if (outcome == "timeout") VerifiedPurchaseController.NoResponseTimeout(false, false, "", StarterPack, 3);
		if (outcome == "error") VerifiedPurchaseController.VerificationError(true, true, "a@b.co", StarterPack, 2, 500, 40001, true, true);
		if (outcome == "firstOffer") VerifiedPurchaseController.VerifiedInapp(true, false, "", StarterPack, "r", 1, true, true, false, 12f);

		Assert.Single(Reports.Of(report));
		// Only the special-offer success counts as a verified purchase; timeout and error leave
		// the count at 0.
		Assert.Equal(outcome == "firstOffer" ? 1 : 0, PrefsKeysMain.getinapsVerifiedBought());
	}
}
