/*
 * Downloads asset bundles through a singleton that persists across scenes, keeps the loaded
 * bundles by name and serves assets from them. loadOrDownloadBundles starts the primary list, or
 * the secondary list once the primary one is done, and also starts a timeout watcher. Each
 * downloadSingleBundle coroutine stores its bundle and lets MaterialChangerFromResources patch
 * materials. Once the stored count covers the primary list, it starts the secondary list. The done
 * flags, start times and downloadedBundles list are shared by all these coroutines. Leaving the
 * connector scene always goes through bundleDownloadingSceneCompleted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BundleDownloader : MonoBehaviour
{
	public class BundleContainer
	{
		public string bundleName;
		public AssetBundle bundle;
		
		
		public BundleContainer() {bundleName = "ERROR"; }
		public BundleContainer(string newname, AssetBundle newBundle)
		{
			bundleName = newname;
			bundle = newBundle;
		}
		
		
	}
	
	/// <summary>
	/// Each bundle's URL is this prefix plus the bundle name plus bundleSuffix. For example,
	/// FirstBundle becomes the prefix followed by FirstBundle.assetBundle.
	/// </summary>
	public string bundleUrl = "https://cdn.example/DogSimulator/AssetBundle/IOS/2100_3/";
	public string bundleSuffix = ".assetBundle";
	
	/// <summary>
	/// Holds at most one container per name, because downloadSingleBundle checks
	/// getIfBundleWasDownloaded before adding. Its Count decides when each list counts as done.
	/// </summary>
	public List<BundleContainer> downloadedBundles = new List<BundleContainer>();
	/// <summary>
	/// A name found here is skipped when starting downloads, and a finished download removes its
	/// own name.
	/// </summary>
	public List<string> bundlesDownloading = new List<string>();
	
	static int primaryVersion  = 3;
	static int secondaryVersion;
	
	
	static BundleDownloader instance;
	/// <summary>
	/// Lazily resolves the singleton from the cached field, then from any component already in the
	/// scene, then from a new GameObject. Whichever object is used is marked DontDestroyOnLoad so
	/// it survives scene loads. Unity's overloaded bool test treats a destroyed instance as unset,
	/// so it is found again.
	/// </summary>
	public static BundleDownloader Instance
	{

		get {
			if(!instance) // Check if the instance var is set
			{
				// if not try to find an instance in the Scene
				var found = GameObject.FindObjectOfType<BundleDownloader>();
				// if still not in the scene , create one
				if(!found)
				{
					var go = new GameObject("BundleDownloader");
					instance = go.AddComponent<BundleDownloader>();
					DontDestroyOnLoad(go);
				}
				else
				{
					DontDestroyOnLoad(found.gameObject);
					instance = found;
				}
			}
			
			//Return whatever 'instance' is.
			return instance;
		}

	}

	/// <summary>
	/// Loads the named asset from the stored bundle. It returns null for an unknown bundle name,
	/// and the range check also catches the -1 from getAssetBundleIndex.
	/// </summary>
	public Object getObjectFromBundle(string bundleName, string objectName)
	{
		int index = getAssetBundleIndex(bundleName);
		if(index < 0 || index > downloadedBundles.Count - 1)
			return null;

		return downloadedBundles[index].bundle.Load(objectName);

	}
	
	
	/// <summary>
	/// Searches by exact name and returns the first matching index. It returns -1 when the list is
	/// null, empty or has no match.
	/// </summary>
	int getAssetBundleIndex(string bundleName)
	{
		if(downloadedBundles == null || downloadedBundles.Count < 1)
			return -1;
		
		for(int i = 0; i < downloadedBundles.Count; i++)
		{
			if(downloadedBundles[i].bundleName == bundleName)
				return i;
		}
		return -1;
	}

	public float progressOfBundles = 0.0f;
	/// <summary>
	/// All start times are Time.realtimeSinceStartup values. OnApplicationPause moves the primary
	/// and secondary ones forward by the paused span, so measured durations leave out time spent in
	/// the background.
	/// </summary>
	private float timeStartedDownloadingBundles = 0.0f;
	private float timeStartedDownloadingPrimary = 0.0f;
	private float timeStartedDownloadingSecondary = 0.0f;
	private float timePaused = 0.0f;
	/// <summary>
	/// These flags show which of the two timers is running. OnApplicationPause uses them to decide
	/// which start time to shift.
	/// </summary>
	public bool countingPrimary = false;
	public bool countingSecondary = false;
	
	
	bool callBrainCloud;
	public bool canLoadNextSceneFromBraincloud;

	/// <summary>
	/// Records the overall start time used by the timeout, then starts whichever list is not yet
	/// done. It starts checkIfTimeoutReached every time, so each call adds another watcher.
	/// </summary>
	public void loadOrDownloadBundles(bool callBraincloud)
	{
		timeStartedDownloadingBundles = Time.realtimeSinceStartup;
		
		if(!primaryDownloaded)
		{
			timeStartedDownloadingPrimary = Time.realtimeSinceStartup;
			downloadPrimaryBundles();
		}
		else if(!secondaryDownloaded)
		{
			timeStartedDownloadingSecondary = Time.realtimeSinceStartup;
			downloadSecondaryBundles();
		}
		
		
		StartCoroutine("checkIfTimeoutReached");
	}
	
	private void downloadPrimaryBundles()
	{
        countingPrimary = true;
        // The i < 100 bound caps how many primary entries get a coroutine.
        for (int i = 0; i < BundleConfig.PRIMARY_BUNDLES.Count && i < 100; i++)
        {
			if(!bundlesDownloading.Contains(BundleConfig.PRIMARY_BUNDLES[i].name))
			{
				// The isPrimary argument picks which start time the finished download measures its
				// duration from.
				StartCoroutine(downloadSingleBundle(BundleConfig.PRIMARY_BUNDLES[i].name, BundleConfig.PRIMARY_BUNDLES[i].version, true));
				//Analytics
				AssetBundleAnalytics.reportBundleDownloadStarted(BundleConfig.PRIMARY_BUNDLES[i].name);
			}
		}
	}
	
	private void downloadSecondaryBundles()
	{
		countingSecondary = true;
		StaticHelpers.Log("downloadSecondaryBundles");
		foreach (BundleWithVersion bundle in BundleConfig.SECONDARY_BUNDLES)
		{
			if(!bundlesDownloading.Contains(bundle.name))
			{
				StartCoroutine(downloadSingleBundle(bundle.name, bundle.version, false));
				AssetBundleAnalytics.reportBundleDownloadStarted(bundle.name);
			}
		}
	}
	
	
	public bool getIfBundleWasDownloaded(string bundleName)
    {
        if (downloadedBundles != null && downloadedBundles.Count > 0)
        {
            for (int i = 0; i < downloadedBundles.Count; i++)
            {
                if (downloadedBundles[i].bundleName == bundleName)
                    return true;

            }
            return false;
        }
        return false;

    }
	
	/// <summary>
	/// Waits until the cache is ready, then downloads the bundle or reuses the cached copy for this
	/// version. On error it reports the failure, and for a primary bundle it tries at once to leave
	/// the connector scene. On success it stores the bundle once, patches materials and checks the
	/// stored count to decide whether a list is complete.
	/// </summary>
	public IEnumerator downloadSingleBundle(string name, int version, bool isPrimary)
    {
		string url = bundleUrl + name + bundleSuffix;

		while (!Caching.ready)
			yield return null;
		
		WWW www = WWW.LoadFromCacheOrDownload(url, version);
		
		
		yield return www;

		StaticHelpers.Log("Loaded bundle: " + name);
		
		if(bundlesDownloading.Contains(name))
			bundlesDownloading.Remove(name);
		
		// The duration is the current time minus the matching start time. For example, a primary
		// start at 12.0 and completion at 15.5 gives 3.5 seconds.
		float downloadTime = (isPrimary ? Time.realtimeSinceStartup - timeStartedDownloadingPrimary : Time.realtimeSinceStartup - timeStartedDownloadingSecondary);
		// check for errors
		
		 if (www.error != null)
        {
            Debug.LogError("WWW download had an error: " + www.error);
            //Analytics
            AssetBundleAnalytics.reportBundleDownloadError(name, downloadTime, www.error);

            if (isPrimary)
            {
                bundleDownloadingSceneCompleted();
            }
        }
        else
        {
            AssetBundle bundle = www.assetBundle;

            if (!getIfBundleWasDownloaded(name))
                downloadedBundles.Add(new BundleContainer(name, bundle));
            MaterialChangerFromResources.replaceMaterialsInBundle(name);

            //Analytics
            AssetBundleAnalytics.reportBundleDownloadFinished(name, downloadTime);

            // Completion is judged only by Count, not by which names arrived. With the one primary
            // entry configured, the first stored bundle makes Count 1 >= 1, which sets
            // primaryDownloaded, stops the primary timer and starts the secondary list.
            if (!primaryDownloaded && downloadedBundles.Count >= BundleConfig.PRIMARY_BUNDLES.Count)
            {
                primaryDownloaded = true;
                countingPrimary = false;
                timeStartedDownloadingSecondary = Time.realtimeSinceStartup;
                downloadSecondaryBundles();
            }
            else if (primaryDownloaded && !secondaryDownloaded && downloadedBundles.Count >= (BundleConfig.PRIMARY_BUNDLES.Count + BundleConfig.SECONDARY_BUNDLES.Count))
            {
                secondaryDownloaded = true;
                countingSecondary = false;

            }
        }
		// Disposes the WWW request after the bundle reference has already been kept in
		// downloadedBundles.
		www.Dispose();
	}
	
	public bool primaryDownloaded = false;
	public bool secondaryDownloaded = false;
	
	public bool primaryError = false;
	public bool secondaryError = false;
	
	public bool bundleDownloadSceneCompleted = false;
    
	/// <summary>
	/// Keeps yielding until LoadScenePossibleFromBraincloud has set the can-load flag and then
	/// either both lists are done or maxTimeForDownloadPrimary seconds have passed since
	/// loadOrDownloadBundles. The same limit applies whether the primary or the secondary list is
	/// still pending.
	/// </summary>
	public IEnumerator checkIfTimeoutReached()
	{
		while(!canLoadNextSceneFromBraincloud || 
			 ( (primaryDownloaded && !secondaryDownloaded 
			 && Time.realtimeSinceStartup < timeStartedDownloadingBundles + BundleConfig.maxTimeForDownloadPrimary)
			 ||
			 (!primaryDownloaded && Time.realtimeSinceStartup < timeStartedDownloadingBundles + BundleConfig.maxTimeForDownloadPrimary)
		
		))
		{
			yield return null;
		}
		
		bundleDownloadingSceneCompleted();
	}
	
	/// <summary>
	/// Switches scenes only while the connector scene is loaded and only once. Later calls from
	/// errors or from other watchers do nothing.
	/// </summary>
	public void bundleDownloadingSceneCompleted()
	{
		StaticHelpers.Log("<color='yellow'>bundleDownloadingSceneCompleted</color>");
        if (Application.loadedLevelName == SceneManager.backendConnector && !bundleDownloadSceneCompleted)
        {
            bundleDownloadSceneCompleted = true;

            BrainCloudConnect.Instance.actualLoadNextSceneAfterConnector();
        }
	}
	
	/// <summary>
	/// Sets the flag that checkIfTimeoutReached waits for. Until it is set, the watcher never
	/// finishes.
	/// </summary>
	public void LoadScenePossibleFromBraincloud()
	{
        canLoadNextSceneFromBraincloud = true;
	}
	
	/// <summary>
	/// Example: a pause at 40.0 and a resume at 46.0 move every running start time forward by 6.0.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			timePaused = Time.realtimeSinceStartup;
		}
		else
		{
			if(countingPrimary)
			{
				timeStartedDownloadingPrimary += Time.realtimeSinceStartup - timePaused;
			}
			if(countingSecondary)
			{
				timeStartedDownloadingSecondary += Time.realtimeSinceStartup - timePaused;
			}
		}
	}
	


}
