/*
 * On Awake, replaces the UITexture's main texture with the named object from an asset bundle; any
 * failed step leaves the texture as it was.
 */
using UnityEngine;


public class UitextureReplacer : MonoBehaviour
{
    UITexture uiTexture;

    public string texName;
    public string bundleName;


    private void Awake()
    {
        uiTexture = GetComponent<UITexture>();
        if (uiTexture == null)
            return;
        // Checked before loading, so a bundle that was not downloaded is never queried for the
        // object.
        if (!BundleDownloader.Instance.getIfBundleWasDownloaded(bundleName))
            return;

        UnityEngine.Object obj = BundleDownloader.Instance.getObjectFromBundle(bundleName, texName);
        if (obj == null)
            return;

        Texture myTexture = (Texture)obj;
        if (myTexture == null)
            return;

        uiTexture.mainTexture = myTexture;
    }
}
