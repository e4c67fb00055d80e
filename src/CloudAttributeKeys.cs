/*
 * Holds the string keys under which CloudAttributes writes and reads each player attribute in its
 * JSON, and declares only static members.
 */
using UnityEngine;

public class CloudAttributeKeys : MonoBehaviour 
{
	public static string firstLaunch = "firstLaunch";
	public static string lastVersion = "lastVersion";
	public static string currentVersion = "currentVersion";
	public static string firstVersion = "firstVersion";
	public static string adsEnabled = "adsEnabled";
	public static string quality = "quality";
	public static string defaultQuality = "defaultQuality";
    public static string isHacker = "isHacker";
    /// <summary>
    /// The A/B test keys differ from the field names, e.g. abtest_name is stored as
    /// abtestVariantName.
    /// </summary>
    public static string abtest_name = "abtestVariantName";
    public static string abtest_active = "abtestActive";
    public static string abtest_id = "abtestID";
    public static string abtest_dimension = "abtestDimension";
    public static string registrationOS = "registrationOS";
    public static string currentOS = "currentOS";
    public static string lastPhotonRegion = "lastPhotonRegion";
}
