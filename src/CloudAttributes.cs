/*
 * Carries player attributes between local prefs and a cloud JSON record. loadFromCurrentPrefs
 * copies the stored values into the fields, marks the registration OS and hands off to toJson.
 * toJson writes each numeric and boolean field as a string under its CloudAttributeKeys key and
 * clears both OS fields afterwards. saveAttributesFromCloudToPrefs goes the other way: it parses
 * the keys it finds in a received record and writes the ones that parse back to prefs. It passes
 * the A/B test group to ABTestSettings only when all four of its keys are present and parse.
 */
using LitJson;

public class CloudAttributes
{
    public bool firstLaunch;
    public bool adsEnabled;
    public int lastVersion;
    public int currentVersion;
    public int firstVersion;
    public int quality;
    public int defaultQuality;

    public bool isHacker;

    /// <summary>
    /// Empty means not set: toJson leaves the key out of the JSON for an empty value.
    /// </summary>
    public string registrationOS = string.Empty;
    public string currentOS = string.Empty;

    public string abtest_name;
    public bool abtest_active;
    public string abtest_id;
    public int abtest_dimension;

    /// <summary>
    /// Booleans and ints go in through ToString, so the record holds text like "True" or "3" that
    /// the bool and int TryParse calls in saveAttributesFromCloudToPrefs read back.
    /// </summary>
    public JsonData toJson()
    {
        JsonData jsonAtt = new JsonData();
        jsonAtt[CloudAttributeKeys.firstLaunch] = firstLaunch.ToString();
        jsonAtt[CloudAttributeKeys.lastVersion] = lastVersion.ToString();
        jsonAtt[CloudAttributeKeys.currentVersion] = currentVersion.ToString();
        jsonAtt[CloudAttributeKeys.firstVersion] = firstVersion.ToString();
        jsonAtt[CloudAttributeKeys.adsEnabled] = adsEnabled.ToString();
        jsonAtt[CloudAttributeKeys.quality] = quality.ToString();
        jsonAtt[CloudAttributeKeys.defaultQuality] = defaultQuality.ToString();
        jsonAtt[CloudAttributeKeys.isHacker] = isHacker.ToString();
        jsonAtt[CloudAttributeKeys.abtest_name] = abtest_name;
        jsonAtt[CloudAttributeKeys.abtest_active] = abtest_active.ToString();
        jsonAtt[CloudAttributeKeys.abtest_id] = abtest_id;
        jsonAtt[CloudAttributeKeys.abtest_dimension] = abtest_dimension.ToString();
        // The region key is written only while Photon is connected and ready; otherwise the record
        // has no lastPhotonRegion.
        if (PhotonNetwork.connectedAndReady)
        {
            jsonAtt[CloudAttributeKeys.lastPhotonRegion] = NetworkUtils.CurrentRegion;
        }

        // currentOS is set to Android on every call, so its key is always written, while
        // registrationOS is written only when a caller set it, as loadFromCurrentPrefs does.
        currentOS = "Android";
        if (registrationOS != string.Empty)
        {
            jsonAtt[CloudAttributeKeys.registrationOS] = registrationOS;
        }
        if (currentOS != string.Empty)
        {
            jsonAtt[CloudAttributeKeys.currentOS] = currentOS;
        }
        // Both OS fields are reset after writing, so a later toJson without loadFromCurrentPrefs
        // omits registrationOS.
        registrationOS = string.Empty;
        currentOS = string.Empty;

        return jsonAtt.ToJson();
    }

    /// <summary>
    /// Applies each plain key on its own: a missing key or a value that fails to parse skips only
    /// that setting. quality, defaultQuality and currentVersion are not read back here.
    /// </summary>
    public static void saveAttributesFromCloudToPrefs(JsonData jsonAtt)
    {
        var attributes = new CloudAttributes();

        bool isParseSucceded = true;

        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.adsEnabled))
        {
            isParseSucceded = bool.TryParse(jsonAtt[CloudAttributeKeys.adsEnabled].ToString(), out attributes.adsEnabled);
            if (isParseSucceded)
            {
                PrefsKeysMain.setAdsEnabled(attributes.adsEnabled);
            }
        }
        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.firstLaunch))
        {
            isParseSucceded = bool.TryParse(jsonAtt[CloudAttributeKeys.firstLaunch].ToString(), out attributes.firstLaunch);
            if (isParseSucceded)
            {
                PrefsKeysMain.setFirstLaunch(attributes.firstLaunch);
            }
        }
        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.firstVersion))
        {
            isParseSucceded = int.TryParse(jsonAtt[CloudAttributeKeys.firstVersion].ToString(), out attributes.firstVersion);
            if (isParseSucceded)
            {
                PrefsKeysMain.setFirstVersion(attributes.firstVersion);
            }
        }
        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.lastVersion))
        {
            isParseSucceded = int.TryParse(jsonAtt[CloudAttributeKeys.lastVersion].ToString(), out attributes.lastVersion);
            if (isParseSucceded)
            {
                PrefsKeysMain.setLastVersion(attributes.lastVersion);
            }
        }
        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.isHacker))
        {
            isParseSucceded = bool.TryParse(jsonAtt[CloudAttributeKeys.isHacker].ToString(), out attributes.isHacker);
            if (isParseSucceded)
            {
                PrefsKeysMultiplayer.setIsHacker(attributes.isHacker);
            }
        }

        // The A/B test group is all or nothing: the first missing key returns before anything is
        // applied. The && short-circuit also stops parsing after the first failure, e.g. a bad
        // abtestActive leaves abtest_dimension unparsed and blocks the call below.
        bool isAbtestParseSucceded = true;
        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.abtest_active))
        {
            isAbtestParseSucceded = isAbtestParseSucceded && bool.TryParse(jsonAtt[CloudAttributeKeys.abtest_active].ToString(), out attributes.abtest_active);
        }
        else { return; }

        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.abtest_dimension))
        {
            isAbtestParseSucceded = isAbtestParseSucceded && int.TryParse(jsonAtt[CloudAttributeKeys.abtest_dimension].ToString(), out attributes.abtest_dimension);
        }
        else { return; }

        // The id and name are taken as text with no parse check.
        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.abtest_id))
        {
            attributes.abtest_id = jsonAtt[CloudAttributeKeys.abtest_id].ToString();
        }
        else { return; }

        if (BrainCloudJsonHelper.JsonDataContainsKey(jsonAtt, CloudAttributeKeys.abtest_name))
        {
            attributes.abtest_name = jsonAtt[CloudAttributeKeys.abtest_name].ToString();
        }
        else { return; }

        if (isAbtestParseSucceded)
        {
            ABTestSettings.parseABTestAfterLogin(attributes.abtest_active, attributes.abtest_id, attributes.abtest_name, attributes.abtest_dimension);
        }
    }

    /// <summary>
    /// Refreshes every field from prefs before serializing, and registrationOS is set so the toJson
    /// call below includes it.
    /// </summary>
    public JsonData loadFromCurrentPrefs()
    {
        firstLaunch = PrefsKeysMain.getFirstLaunch();
        adsEnabled = PrefsKeysMain.getAdsEnabled();
        lastVersion = PrefsKeysMain.getLastVersion();
        currentVersion = PrefsKeysMain.getCurrentVersion();
        firstVersion = PrefsKeysMain.getFirstVersion();
        quality = PrefsKeysMain.getQuality();
        defaultQuality = PrefsKeysMain.getDefaultQuality();
        abtest_active = PrefsKeysBackend.getAbtestEnabled();
        abtest_dimension = PrefsKeysBackend.getAbtestDimension();
        abtest_name = PrefsKeysBackend.getAbtestVariantName();
        abtest_id = PrefsKeysBackend.getAbtestID();

        registrationOS = "Android";

        return toJson();
    }
}
