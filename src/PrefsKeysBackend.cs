/// <summary>
/// What the backend told this device and what it was told: the player's A/B test and the asset bundles of this version.
/// </summary>
public static class PrefsKeysBackend
{
	/// <summary>
	/// These strings are the keys the values are stored under through SimpleCrypt. Renaming one
	/// makes its getter return the default for values saved under the old key.
	/// </summary>
	public static string abtestEnabled = "abtestEnabled";
	public static string abtestID = "abtestID";
	public static string abtestVariantName = "abtestVariantName";
	public static string abtestDimension = "abtestDimension";
	public static string bundlesDownloadedForVersion = "bundlesDownloadedForVersion_";

	public static bool getAbtestEnabled()
	{
		// Stored as 1 or 0; an unset key reads 0 and so gives false.
		return SimpleCrypt.GetInt(abtestEnabled, 0) == 1;
	}

	public static void setAbtestEnabled(bool enabled)
	{
		SimpleCrypt.SetInt(abtestEnabled, enabled ? 1 : 0);
	}

	public static string getAbtestID()
	{
		return SimpleCrypt.GetString(abtestID, string.Empty);
	}

	public static void setAbtestID(string id)
	{
		SimpleCrypt.SetString(abtestID, id);
	}

	public static string getAbtestVariantName()
	{
		return SimpleCrypt.GetString(abtestVariantName, string.Empty);
	}

	public static void setAbtestVariantName(string variantName)
	{
		SimpleCrypt.SetString(abtestVariantName, variantName);
	}

	public static int getAbtestDimension()
	{
		return SimpleCrypt.GetInt(abtestDimension, 0);
	}

	public static void setAbtestDimension(int dimension)
	{
		SimpleCrypt.SetInt(abtestDimension, dimension);
	}

	public static void setBundlesDownloadedForCurrentVersion(bool downloaded)
	{
		// The key has the current version as a suffix; version 57 gives
		// "bundlesDownloadedForVersion_57", so each version writes its own flag. While
		// CURRENT_VERSION is still 0, the flag lands under "_0".
		SimpleCrypt.SetInt(bundlesDownloadedForVersion + PrefsKeysMain.getCurrentVersion(), downloaded ? 1 : 0);
	}
}
