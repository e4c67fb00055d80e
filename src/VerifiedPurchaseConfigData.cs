
/// <summary>
/// Settings of the purchase verification and of the backend sign-in retries.
/// </summary>
public static class VerifiedPurchaseConfigData
{
	// A purchase that the verification finds fraudulent marks the player as a hacker.
	public static bool FRAUD_MARK_AS_HACKER = true;
	// Seconds between two sign-in attempts while the backend is not signed in.
	public static float RETRY_AUTHENTICATE_TIMEOUT = 30f;
}
