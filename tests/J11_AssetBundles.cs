using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J11_AssetBundles
{
	/// <summary>
	/// menuMaterial registers a fresh material at this path; the third test shows that
	/// materialsPrimary retextures whatever sits here, so its mainTexture reveals whether a
	/// replacement happened.
	/// </summary>
	const string MaterialPath = "FirstBundle/Static/Materials/MainMenuCatCustomization";

	static Material menuMaterial()
	{
		Material material = new Material("");
		Resources.Add(MaterialPath, material);
		return material;
	}

	[Fact]
	public void J11_ServedBundleIsKeptAndItsTexturesReplaceMaterialsAndUiTextures()
	{
		Engine.Reset();
		Texture2D background = new Texture2D(8, 8);
		AssetBundle bundle = new AssetBundle();
		bundle.Add("menu_customisation_background", background);
		// The URL is bundleUrl plus the bundle name plus ".assetBundle"; only this one bundle is
		// served in this test.
		WWW.Serve(BundleDownloader.Instance.bundleUrl + "FirstBundle.assetBundle", bundle);
		Material material = menuMaterial();

		// The download only completes while Engine.Run advances frames afterwards, so the checks
		// read the state after 0.5 s of simulated time.
		BundleDownloader.Instance.loadOrDownloadBundles(false);
		Engine.Run(0.5f, 0.1f);

		Assert.True(BundleDownloader.Instance.getIfBundleWasDownloaded("FirstBundle"));
		Assert.True(BundleDownloader.Instance.primaryDownloaded);
		Assert.Same(background, material.mainTexture);
		Assert.Equal("FirstBundle", Assert.Single(Reports.Of("reportBundleDownloadFinished"))["bundle"]);
		// Three downloads are reported as started but only FirstBundle finishes, since nothing
		// else is served.
		Assert.Equal(3, Reports.Of("reportBundleDownloadStarted").Count);

		// The replacer's fields are filled while the object is inactive and it is activated last,
		// so the replacement runs on activation with bundleName and texName already set and takes
		// the texture from the bundle the downloader kept.
		GameObject go = new GameObject("Banner");
		go.SetActive(false);
		UITexture uiTexture = go.AddComponent<UITexture>();
		UitextureReplacer replacer = go.AddComponent<UitextureReplacer>();
		replacer.bundleName = "FirstBundle";
		replacer.texName = "menu_customisation_background";
		go.SetActive(true);
		Assert.Same(background, uiTexture.mainTexture);
	}

	// Clearing the cache drops the local copies only: a served bundle downloads again and is
	// kept, a bundle the server does not have is reported as an error.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J11_AfterTheCacheIsClearedOnlyAMissingBundleIsAnError(bool served)
	{
		Engine.Reset();
		// When served is false nothing answers the URL, so the download fails and the report's
		// error text must contain "404".
		if (served) WWW.Serve(BundleDownloader.Instance.bundleUrl + "FirstBundle.assetBundle", new AssetBundle());
		new GameObject("Clearer").AddComponent<CacheClearer>();
		// One frame lets the CacheClearer act before loading starts.
		Engine.Step(0.1f);

		BundleDownloader.Instance.loadOrDownloadBundles(false);
		Engine.Run(0.5f, 0.1f);

		Assert.Equal(served, BundleDownloader.Instance.getIfBundleWasDownloaded("FirstBundle"));
		Assert.Equal(served ? 1 : 0, Reports.Of("reportBundleDownloadFinished").Count);
		if (!served) Assert.Contains("404", (string)Assert.Single(Reports.Of("reportBundleDownloadError"))["error"]);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J11_WithoutTheBundleBackupTexturesComeFromResources(bool backupThere)
	{
		Engine.Reset();
		Material material = menuMaterial();
		Texture2D backup = new Texture2D(4, 4);
		if (backupThere) Resources.Add("FirstBundle/Static/Textures/menu_customisation_background", backup);

		// Called with no bundle downloaded, so the texture must come from Resources under
		// FirstBundle/Static/Textures/<name>; when that entry is absent, mainTexture stays null.
		MaterialChangerFromResources.replaceGivenMaterialsForBundle(MaterialChangersList.materialsPrimary);

		Assert.Same(backupThere ? backup : null, material.mainTexture);
	}

	[Fact]
	public void J11_AdditionalTexturesAreSetByNameUpToTheFirstMissingOne()
	{
		Engine.Reset();
		Material material = new Material("");
		Resources.Add("FirstBundle/Static/Materials/Sky", material);
		AssetBundle bundle = new AssetBundle();
		Texture2D front = new Texture2D(2, 2);
		bundle.Add("front", front);
		// The bundle goes straight into downloadedBundles, so no download is needed for the
		// changer to find it under "FirstBundle".
		BundleDownloader.Instance.downloadedBundles.Add(new BundleDownloader.BundleContainer("FirstBundle", bundle));
		List<MaterialAdditionalTexture> textures = new List<MaterialAdditionalTexture>();
		textures.Add(new MaterialAdditionalTexture("_FrontTex", "front"));
		MaterialsForBundles sky = new MaterialsForBundles("FirstBundle", new List<MaterialChange>());
		// "Sky" resolves to FirstBundle/Static/Materials/Sky, the material registered above, and
		// its one extra texture maps the shader slot "_FrontTex" to the bundle entry "front".
		sky.materialsToChange.Add(new MaterialChange("Sky", textures));

		MaterialChangerFromResources.replaceGivenMaterialsForBundle(sky);
		Assert.Same(front, material.GetTexture("_FrontTex"));

		// The second pass puts "_BackTex" → "back" first, which the bundle lacks; "_UpTex" after
		// it stays unset, so processing stops at the first missing texture.
		textures.Insert(0, new MaterialAdditionalTexture("_BackTex", "back"));
		textures[1].textureName = "_UpTex";
		MaterialChangerFromResources.replaceGivenMaterialsForBundle(sky);
		Assert.Null(material.GetTexture("_UpTex"));
	}
}
