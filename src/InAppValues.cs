/*
 * Catalogue of the seven purchasable packs, each with a store key, a display name, a dollar price
 * and the gold and gems it grants. Each lookup method maps an InAppType, or a store key string, to
 * one of these fields through a switch. An unknown value logs an error and returns string.Empty or
 * 0. VerifiedPurchaseController passes store keys to the string overloads, and HackerDetector
 * derives its limits from the InApp_7 amounts.
 */
using UnityEngine;
using System.Collections.Generic;

public static class InAppValues {

	/// <summary>
	/// Members map to the InApp_1 to InApp_7 field groups only through the switches below, so a new
	/// member needs a case in every lookup or it falls into the default branch.
	/// </summary>
	public enum InAppType{
		InApp_1,
		InApp_2,
		InApp_3,
		InApp_4,
		InApp_5,
		InApp_6,
		InApp_7,
	}

	/// <summary>
	/// The keys are const because the string-keyed switches use them as case labels, which must be
	/// constants.
	/// </summary>
	public const string InApp_1_Key = "mixed_pack_2_dog";
    public const string InApp_1_Name = "starter pack";
    public const float InApp_1_Cost = 1.99f;
	/// <summary>
	/// Unlike the keys, names and costs, the reward amounts are mutable static fields, and every
	/// lookup reads their current value, including the limits HackerDetector computes.
	/// </summary>
	public static int InApp_1_Gems = 15;
    public static int InApp_1_Gold = 8000;

	public const string InApp_2_Key = "gem_pack_5_dog";
    public const string InApp_2_Name = "Small box of gems";
    public const float InApp_2_Cost = 4.99f;
    public static int InApp_2_Gold = 0;
	public static int InApp_2_Gems = 75;

    public const string InApp_3_Key = "gold_pack_10_dog";
    public const string InApp_3_Name = "Bowl of gold";
    public const float InApp_3_Cost = 9.99f;
	public static int InApp_3_Gold = 75000;
	public static int InApp_3_Gems = 0;

    public const string InApp_4_Key = "gem_pack_10_dog";
    public const string InApp_4_Name = "Bowl of gems";
    public const float InApp_4_Cost = 9.99f;
	public static int InApp_4_Gold = 0;
	public static int InApp_4_Gems = 165;

    public const string InApp_5_Key = "gem_pack_20_dog";
    public const string InApp_5_Name = "Box of gems";
    public const float InApp_5_Cost = 19.99f;
	public static int InApp_5_Gold = 0;
	public static int InApp_5_Gems = 370;

    public const string InApp_6_Key = "mixed_pack_50_dog";
    public const string InApp_6_Name = "Bill Doggs";
    public const float InApp_6_Cost = 49.99f;
	public static int InApp_6_Gems = 1000;
    public static int InApp_6_Gold = 50000;

    public const string InApp_7_Key = "mixed_pack_100_dog";
    public const string InApp_7_Name = "Dog of wall street";
    public const float InApp_7_Cost = 99.99f;
	public static int InApp_7_Gems = 2200;
    public static int InApp_7_Gold = 150000;

	private static Dictionary<string, int> gold;
	private static Dictionary<string, int> gems;
	private static Dictionary<string, int> diceSkinUnlocked;
	private static Dictionary<string, int> costInDollars;

    //USE THIS BECAUSE IF WE WANT TO RETURN THE STRING NAME FROM A DROPDOWN LIST/ENUM. THE STRING WOULD BE GIVEN FROM getKey(int)
    //USE FOR EX. WHEN NOT KNOWING WHICH INAPP WAS SELECTED
    public static string getKey(InAppType type)
    {
        // An int cast to InAppType outside the seven members reaches the default branch, which
        // logs and returns an empty string that callers have to handle.
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Key;
            case InAppType.InApp_2:
                return InApp_2_Key;
            case InAppType.InApp_3:
                return InApp_3_Key;
            case InAppType.InApp_4:
                return InApp_4_Key;
            case InAppType.InApp_5:
                return InApp_5_Key;
            case InAppType.InApp_6:
                return InApp_6_Key;
            case InAppType.InApp_7:
                return InApp_7_Key;
            default:
                LogError();
                return string.Empty;
        }
    }

	//USE THIS BECAUSE IF WE WANT TO RETURN THE STRING NAME FROM A DROPDOWN LIST/ENUM. THE STRING WOULD BE GIVEN FROM getKey(int)
    //USE FOR EX. WHEN NOT KNOWING WHICH INAPP WAS SELECTED
	public static string getName(InAppType type){
        switch (type)
        {
            // InApp_1 is localized from the literal "Starter pack", not from InApp_1_Name
            // ("starter pack"), so editing InApp_1_Name does not change what is shown; the string
            // overload below does the same.
            case InAppType.InApp_1: return Localization.Get("Starter pack");
            case InAppType.InApp_2: return Localization.Get(InApp_2_Name);
            case InAppType.InApp_3: return Localization.Get(InApp_3_Name);
            case InAppType.InApp_4: return Localization.Get(InApp_4_Name);
            case InAppType.InApp_5: return Localization.Get(InApp_5_Name);
            case InAppType.InApp_6: return Localization.Get(InApp_6_Name);
            case InAppType.InApp_7: return Localization.Get(InApp_7_Name);
            default:
                LogError();
                return string.Empty;
        }
    }

	public static string getName(string product_id){
        // Matching is exact and case-sensitive, and a null product_id matches no case, so it falls
        // into the default branch.
        switch (product_id)
        {
            case InApp_1_Key: return Localization.Get("Starter pack");
            case InApp_2_Key: return Localization.Get(InApp_2_Name);
            case InApp_3_Key: return Localization.Get(InApp_3_Name);
            case InApp_4_Key: return Localization.Get(InApp_4_Name);
            case InApp_5_Key: return Localization.Get(InApp_5_Name);
            case InApp_6_Key: return Localization.Get(InApp_6_Name);
            case InApp_7_Key: return Localization.Get(InApp_7_Name);
            default:
                LogError();
                return string.Empty;
        }
	}

    public static float getCost(InAppType type)
    {
        switch (type)
        {
            // Prices are returned as floats; callers that need whole dollars round them, e.g. 9.99
            // becomes 10.
            case InAppType.InApp_1: return InApp_1_Cost;
            case InAppType.InApp_2: return InApp_2_Cost;
            case InAppType.InApp_3: return InApp_3_Cost;
            case InAppType.InApp_4: return InApp_4_Cost;
            case InAppType.InApp_5: return InApp_5_Cost;
            case InAppType.InApp_6: return InApp_6_Cost;
            case InAppType.InApp_7: return InApp_7_Cost;
            default:
                LogError();
                return 0;
        }
    }

    public static float getCost(string product_id)
    {
        // Used with the store key reported by a purchase; an unrecognized key returns 0, which
        // makes every cost-based report for it show 0.
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Cost;
            case InApp_2_Key: return InApp_2_Cost;
            case InApp_3_Key: return InApp_3_Cost;
            case InApp_4_Key: return InApp_4_Cost;
            case InApp_5_Key: return InApp_5_Cost;
            case InApp_6_Key: return InApp_6_Cost;
            case InApp_7_Key: return InApp_7_Cost;
            default:
                LogError();
                return 0;
        }
    }

    public static int getGems(InAppType type)
    {
        switch (type)
        {
            // The mixed packs InApp_1, InApp_6 and InApp_7 grant both currencies; gem-only and
            // gold-only packs return 0 for the other one.
            case InAppType.InApp_1: return InApp_1_Gems;
            case InAppType.InApp_2: return InApp_2_Gems;
            case InAppType.InApp_3: return InApp_3_Gems;
            case InAppType.InApp_4: return InApp_4_Gems;
            case InAppType.InApp_5: return InApp_5_Gems;
            case InAppType.InApp_6: return InApp_6_Gems;
            case InAppType.InApp_7: return InApp_7_Gems;
            default:
                LogError();
                return 0;
        }
    }

    public static int getGold(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return InApp_1_Gold;
            case InAppType.InApp_2: return InApp_2_Gold;
            case InAppType.InApp_3: return InApp_3_Gold;
            case InAppType.InApp_4: return InApp_4_Gold;
            case InAppType.InApp_5: return InApp_5_Gold;
            case InAppType.InApp_6: return InApp_6_Gold;
            case InAppType.InApp_7: return InApp_7_Gold;
            default:
                LogError();
                return 0;
        }
    }

    public static int getGems(string product_id)
    {
        // Store-key counterpart of getGems(InAppType); both overloads must list the same packs, or
        // the two paths return different amounts.
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Gems;
            case InApp_2_Key: return InApp_2_Gems;
            case InApp_3_Key: return InApp_3_Gems;
            case InApp_4_Key: return InApp_4_Gems;
            case InApp_5_Key: return InApp_5_Gems;
            case InApp_6_Key: return InApp_6_Gems;
            case InApp_7_Key: return InApp_7_Gems;
            default:
                LogError();
                return 0;
        }
    }

    public static int getGold(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Gold;
            case InApp_2_Key: return InApp_2_Gold;
            case InApp_3_Key: return InApp_3_Gold;
            case InApp_4_Key: return InApp_4_Gold;
            case InApp_5_Key: return InApp_5_Gold;
            case InApp_6_Key: return InApp_6_Gold;
            case InApp_7_Key: return InApp_7_Gold;
            default:
                LogError();
                return 0;
        }
    }

    /// <summary>
    /// Every default branch uses this, for enum values and store keys alike, so the log does not
    /// say which value was unknown.
    /// </summary>
    private static void LogError()
    {
        Debug.LogError("InAppValues, InAppType doesn't exist");
    }
}
