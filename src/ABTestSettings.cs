/// <summary>
/// The A/B test the backend put this player in: kept in PrefsKeysBackend (from where the cloud attributes
/// send it back) and reported under the test's cloud keys.
/// </summary>
public static class ABTestSettings
{
	public static void parseABTestAfterLogin(bool isActive, string id, string variant, int dimension)
	{
		PrefsKeysBackend.setAbtestEnabled(isActive);
		PrefsKeysBackend.setAbtestID(id);
		PrefsKeysBackend.setAbtestVariantName(variant);
		PrefsKeysBackend.setAbtestDimension(dimension);
		AnalyticsController.sendEvent("abtest", CloudABTestKeys.isActive, isActive, CloudABTestKeys.id, id, CloudABTestKeys.variant, variant, CloudABTestKeys.dimension, dimension);
	}
}
