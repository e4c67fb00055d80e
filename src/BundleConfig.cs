/*
 * Holds static download settings: a base location, timing limits, and two ordered lists of bundle
 * names paired with integer versions. BundleDownloader walks the primary list first and the
 * secondary list after it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable ]
public class BundleWithVersion
{
	public string name;
	public int version;

	public BundleWithVersion(string n, int v)
	{
		name = n;
		version = v;
	}
}

public class BundleConfig : MonoBehaviour {
    public static float timeToDownloadAllBundles = 8.0f;
    /// <summary>
    /// The number of seconds after loadOrDownloadBundles starts during which checkIfTimeoutReached
    /// keeps waiting for downloads. For example, a start at 5.0 lets it give up at 15.0.
    /// </summary>
    public static float maxTimeForDownloadPrimary = 10.0f;

    //source url without name of file
    public static string sourceUrl = "https://cdn.example/DogSimulator/";

	public static List<BundleWithVersion> PRIMARY_BUNDLES = new List<BundleWithVersion>()
	{
		new BundleWithVersion("FirstBundle", 5)
	};

    public static List<BundleWithVersion> SECONDARY_BUNDLES = new List<BundleWithVersion>()
	{
		new BundleWithVersion("SoundBundle", 1),
        new BundleWithVersion("ThirdBundle", 2)
	};






}
