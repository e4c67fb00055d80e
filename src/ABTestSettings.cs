/// <summary>
/// The A/B test the backend put this player in; kept in PrefsKeysBackend, from where the cloud attributes report it back.
/// </summary>
public static class ABTestSettings
{
	public static void parseABTestAfterLogin(bool isActive, string id, string variant, int dimension)
	{
		StaticHelpers.Log("ABTestSettings: test " + id + " variant " + variant + " dimension " + dimension + " active " + isActive);
		PrefsKeysBackend.setAbtestEnabled(isActive);
		PrefsKeysBackend.setAbtestID(id);
		PrefsKeysBackend.setAbtestVariantName(variant);
		PrefsKeysBackend.setAbtestDimension(dimension);
	}
}
