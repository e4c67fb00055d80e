/*
 * Per-scene component holding material flags and bundle lists; on Awake it calls changeMaterials
 * only when ConfigData enables asset bundles.
 */
using System.Collections.Generic;
using UnityEngine;




public class MaterialChangersForScene : MonoBehaviour
{
    public bool usePrimaryMaterials;
    public bool useSecondaryMaterials;
    public bool useThirdMaterials;
    public List<MaterialsForBundles> materialChangers;


    private void Awake()
    {
        if (ConfigData.USE_ASSET_BUNDLES)
        {
            changeMaterials();
        }
    }

    private void changeMaterials()
    {
    }
}
