using UnityEngine;

using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsTest : MonoBehaviour {	
	// Use this for initialization
	void Start () {
		//ADD THIS LINE LAST IN INIT, SHOULD BE SOMEWHERE ON GLOBAL INIT!!
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");

		int coins = 100;
		int potions = 5;
		string activeWeapon = "Weapon_102";
		
		UnityAnalytics.CustomEvent("gameOver", new System.Collections.Generic.Dictionary<string, object>
		                           {
			{ "potions", potions },
			{ "coins", coins },
			{ "activeWeapon", activeWeapon }
		});
		
		string receiptPurchaseData = "12345abcde";
		decimal price = 0.99M;
		string currencyCode = "USD";
		
		UnityAnalytics.Transaction(receiptPurchaseData, price, currencyCode);
		
		Gender gender = Gender.Female;
		UnityAnalytics.SetUserGender (gender);
		
		int birthYear = 2014;
		UnityAnalytics.SetUserBirthYear(birthYear);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
