/*
 * Sets textures on materials loaded from Resources, driven by per-bundle lists of MaterialChange
 * entries in MaterialChangersList.materialChangesMain. replaceMaterialsInBundle runs after a
 * bundle download and takes textures from that bundle. replaceGivenMaterialsForBundle tries the
 * same for each material and falls back to backup textures from Resources.
 * loadStaticMaterialsForBundle uses only the backup textures.
 */
using UnityEngine;

public class MaterialChangerFromResources : MonoBehaviour
{
    public static void replaceMaterialsInBundle(string bundleName)
	{
		StaticHelpers.Log("replaceMaterialsInBundle : " + bundleName);
		MaterialsForBundles matForBundle = getMaterialChangersForBundle(bundleName);
		
		// A bundleName of ERROR is treated as having no entry for this bundle, so nothing is
		// changed.
		if(matForBundle.bundleName == "ERROR")
			return;
		
		if(matForBundle.materialsToChange == null || matForBundle.materialsToChange.Count < 1)
			return;
		
		int materialsCount = matForBundle.materialsToChange.Count;

		for(int i = 0; i < materialsCount; i++)
		{
			replaceMaterial(matForBundle.materialsToChange[i], bundleName);
		}
	}

	/// <summary>
	/// Returns the first entry whose name matches. With no match it returns a newly built
	/// MaterialsForBundles.
	/// </summary>
	private static MaterialsForBundles getMaterialChangersForBundle(string bundleName)
	{
		MaterialsForBundles newMatChanger = new MaterialsForBundles();
		for(int i = 0; i < MaterialChangersList.materialChangesMain.Count; i++)
		{
			if(MaterialChangersList.materialChangesMain[i].bundleName == bundleName)
			{
				newMatChanger = MaterialChangersList.materialChangesMain[i];
				break;
			}
		}
		return newMatChanger;
	}
	
	public static void replaceGivenMaterialsForBundle(MaterialsForBundles matBundles)
	{
		// Unlike replaceMaterialsInBundle, this method does not check materialsToChange for null
		// or empty before reading Count.
		int materialsCount = matBundles.materialsToChange.Count;

		for(int i = 0; i < materialsCount; i++)
		{
			if(!replaceMaterial(matBundles.materialsToChange[i], matBundles.bundleName))
			{
				loadStaticMaterial(matBundles.materialsToChange[i], matBundles.bundleName);
			}	
		}
	}

	
	public static string getPathToMaterial(string bundleName, string matName)
	{
		StaticHelpers.Log("getPathToMaterial: " + bundleName + "/Static/Materials/" + matName);
		// Builds a path relative to Resources. For example, FirstBundle and Fur give
		// FirstBundle/Static/Materials/Fur.
		return bundleName + "/Static/Materials/" + matName;
	}
	
	public static string getPathToBackupTexture(string bundleName, string texName)
	{
		return bundleName + "/Static/Textures/" + texName;
	}
	
	public static void loadStaticMaterialsForBundle(MaterialsForBundles matBundles)
	{
		StaticHelpers.Log("<color='lime'>loadStaticMaterialsForBundle : " + matBundles.bundleName+"</color>");
		int materialsCount = matBundles.materialsToChange.Count;
		for(int i = 0; i < materialsCount; i++)
		{
			loadStaticMaterial(matBundles.materialsToChange[i], matBundles.bundleName);
		}
	}
	
	/// <summary>
	/// Returns true only when baseTextureChange is set and both the material and the backup texture
	/// load. Entries that rely on additionalTextures return false and change nothing here.
	/// </summary>
	static bool loadStaticMaterial(MaterialChange matChanger, string bundleName)
	{
		Object asset = Resources.Load(getPathToMaterial(bundleName, matChanger.materialToChange));
		if(asset == null)
			return false;
		
		StaticHelpers.Log("loadStaticMaterial");
		Material m = (Material)asset;

		if(m == null)
			return false;
		
		if(matChanger.baseTextureChange)
		{
			asset = Resources.Load(getPathToBackupTexture(bundleName, matChanger.texturePath));
			if(asset == null)
				return false;
			StaticHelpers.Log("loadStaticMaterial2");
			Texture2D tex =  (Texture2D)asset;
			if(tex == null)
				return false;
			
			StaticHelpers.Log("loadStaticMaterial OK");
			m.mainTexture = tex;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// For a base-texture entry, it takes the texture from the downloaded bundle if that bundle is
	/// stored, and otherwise from the backup in Resources. Any other entry needs a non-empty
	/// additionalTextures list. It sets each named slot from the bundle only, and the first missing
	/// texture returns false, leaving slots already set changed.
	/// </summary>
	static bool replaceMaterial(MaterialChange matChanger, string bundleName)
	{
		StaticHelpers.Log("replaceMaterial : " + matChanger.materialToChange);
		
		Object asset = Resources.Load(getPathToMaterial(bundleName, matChanger.materialToChange)); 
		if(asset == null)
			return false;
		
		StaticHelpers.Log("replaceMaterial2");
		Material m = (Material)asset;

		if(m == null)
			return false;
		
		if(matChanger.baseTextureChange)
		{
			if(BundleDownloader.Instance.getIfBundleWasDownloaded(bundleName))
				asset = BundleDownloader.Instance.getObjectFromBundle(bundleName, matChanger.texturePath);
			else {
                asset = Resources.Load(getPathToBackupTexture(bundleName, matChanger.texturePath));
			}
			if(asset == null)
				return false;

			StaticHelpers.Log("replaceMaterial4");
			Texture2D tex =  (Texture2D)asset;
			if(tex == null)
				return false;
			
			StaticHelpers.Log("replaceMaterialOK");
			m.mainTexture = tex;
		}
		else
		{
			Texture2D tex = null;
			if(matChanger.additionalTextures == null || matChanger.additionalTextures.Count < 1)
				return false;
			
			for(int i = 0; i < matChanger.additionalTextures.Count; i++)
			{
				// This path has no backup. If the bundle is not stored, getObjectFromBundle
				// returns null and the method returns false.
				asset = BundleDownloader.Instance.getObjectFromBundle(bundleName , matChanger.additionalTextures[i].texturePath);
				if(asset == null)
				{
					return false;
				}
				
				tex = (Texture2D)asset;
				if(tex == null)
				{
					return false;
				}
				
				m.SetTexture (matChanger.additionalTextures[i].textureName, tex);
			}
			StaticHelpers.Log("REPLACE ADDITIONAL TEXTURES OK!!");
		}
		return true;
	}


}
