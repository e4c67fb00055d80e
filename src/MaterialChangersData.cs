/*
 * Serializable data naming materials to retexture from asset bundles. MaterialChange names a
 * material and either one base texture path or a list of named additional textures.
 * MaterialsForBundles groups such changes under a bundle name, and MaterialAdditionalTexture pairs
 * a shader texture property with a texture path.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


[Serializable]
public class MaterialChange
{
    public bool isFromBundle;
    public string materialToChange;
    /// <summary>
    /// Chooses which form applies: true uses texturePath, false uses additionalTextures. Each
    /// constructor sets it to match the data it receives.
    /// </summary>
    public bool baseTextureChange = true;
    public string texturePath;
    public List<MaterialAdditionalTexture> additionalTextures;

    public MaterialChange()
    {
    }

    public MaterialChange(string mat, string tex)
    {
        isFromBundle = false;
        baseTextureChange = true;
        materialToChange = mat;
        texturePath = tex;
    }

    public MaterialChange(string mat, List<MaterialAdditionalTexture> newTextures)
    {
        isFromBundle = false;
        materialToChange = mat;
        baseTextureChange = false;
        additionalTextures = newTextures;
    }

    public MaterialChange(bool isFromBund, string mat, List<MaterialAdditionalTexture> newTextures)
    {
        isFromBundle = isFromBund;
        materialToChange = mat;
        baseTextureChange = false;
        additionalTextures = newTextures;
    }
}
[Serializable]
public class MaterialsForBundles
{
    public string bundleName;
    public List<MaterialChange> materialsToChange;

    public MaterialsForBundles()
    {
        // The parameterless form sets the bundle name to "ERROR" and starts with an empty list
        // rather than null.
        bundleName = "ERROR";
        materialsToChange = new List<MaterialChange>();
    }
    public MaterialsForBundles(string bundle, List<MaterialChange> materialsChanger)
    {
        bundleName = bundle;
        materialsToChange = materialsChanger;
    }
}

[Serializable]
public class MaterialAdditionalTexture
{
    public string textureName;
    public string texturePath;
    public MaterialAdditionalTexture()
    {
    }
    public MaterialAdditionalTexture(string texName, string texPath)
    {
        textureName = texName;
        texturePath = texPath;
    }
}
