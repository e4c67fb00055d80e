/*
 * Tests the attribute sync between local prefs and the backend. loadFromCurrentPrefs builds a JSON
 * object of string values, and saveAttributesFromCloudToPrefs writes a received object back into
 * prefs. The A/B test block is applied only when all four of its fields are present and readable,
 * and applying it logs an analytics event with the variant. Any other value that cannot be read
 * leaves its pref unchanged.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

public class J08_CloudAttributes
{
	/// <summary>
	/// A complete, valid A/B test block reused by several tests.
	/// </summary>
	const string AbBlock = "\"abtestActive\":\"True\",\"abtestDimension\":\"2\",\"abtestID\":\"t1\",\"abtestVariantName\":\"B\"";

	[Fact]
	public void J08_PrefsGoToJsonAndCloudJsonComesBackToPrefs()
	{
		Engine.Reset();
		// With Photon disconnected, the sent object has no lastPhotonRegion key.
		PhotonNetwork.Disconnect();
		PrefsKeysMain.setFirstLaunch(false);
		PrefsKeysMain.setLastVersion(4);
		ABTestSettings.parseABTestAfterLogin(true, "t0", "A", 1);

		// Every value is sent as text: booleans as True or False, numbers as digits.
		JsonData sent = JsonMapper.ToObject(new CloudAttributes().loadFromCurrentPrefs().ToString());
		Assert.Equal("False", (string)sent["firstLaunch"]);
		Assert.Equal("True", (string)sent["adsEnabled"]);
		Assert.Equal("4", (string)sent["lastVersion"]);
		Assert.Equal("A", (string)sent["abtestVariantName"]);
		Assert.Equal("1", (string)sent["abtestDimension"]);
		Assert.Equal("Android", (string)sent["registrationOS"]);
		Assert.False(sent.ContainsKey("lastPhotonRegion"));

		CloudAttributes.saveAttributesFromCloudToPrefs(JsonMapper.ToObject("{\"adsEnabled\":\"False\",\"firstLaunch\":\"True\",\"firstVersion\":\"3\",\"lastVersion\":\"5\",\"isHacker\":\"True\"," + AbBlock + "}"));
		Assert.False(PrefsKeysMain.getAdsEnabled());
		Assert.True(PrefsKeysMain.getFirstLaunch());
		Assert.Equal(3, PrefsKeysMain.getFirstVersion());
		Assert.Equal(5, PrefsKeysMain.getLastVersion());
		Assert.True(PrefsKeysMultiplayer.getIsHacker());
		Assert.True(PrefsKeysBackend.getAbtestEnabled());
		Assert.Equal("t1", PrefsKeysBackend.getAbtestID());
		Assert.Equal("B", PrefsKeysBackend.getAbtestVariantName());
		Assert.Equal(2, PrefsKeysBackend.getAbtestDimension());
		// Applying the test block logs an analytics event whose variant is the new name.
		Assert.Equal("B", UnityAnalytics.events[UnityAnalytics.events.Count - 1].Value["variant"]);
	}

	[Theory]
	[InlineData("\"abtestDimension\":\"2\",\"abtestID\":\"t1\",\"abtestVariantName\":\"B\"")]
	[InlineData("\"abtestActive\":\"True\",\"abtestID\":\"t1\",\"abtestVariantName\":\"B\"")]
	[InlineData("\"abtestActive\":\"True\",\"abtestDimension\":\"2\",\"abtestVariantName\":\"B\"")]
	[InlineData("\"abtestActive\":\"True\",\"abtestDimension\":\"2\",\"abtestID\":\"t1\"")]
	[InlineData("\"abtestActive\":\"True\",\"abtestDimension\":\"two\",\"abtestID\":\"t1\",\"abtestVariantName\":\"B\"")]
	[InlineData("\"abtestActive\":\"yes\",\"abtestDimension\":\"2\",\"abtestID\":\"t1\",\"abtestVariantName\":\"B\"")]
	public void J08_IncompleteOrBadTestBlockIsNotApplied(string block)
	{
		Engine.Reset();
		// Each block lacks one field or has an unreadable dimension or flag. lastVersion still
		// applies, but no part of the test block is stored and no event is logged.
		CloudAttributes.saveAttributesFromCloudToPrefs(JsonMapper.ToObject("{\"lastVersion\":\"7\"," + block + "}"));

		Assert.Equal(7, PrefsKeysMain.getLastVersion());
		Assert.False(PrefsKeysBackend.getAbtestEnabled());
		Assert.Equal(string.Empty, PrefsKeysBackend.getAbtestID());
		Assert.Equal(0, PrefsKeysBackend.getAbtestDimension());
		Assert.Empty(UnityAnalytics.events);
	}

	[Fact]
	public void J08_UnreadableValueLeavesItsPrefAndJsonTypesAreRead()
	{
		Engine.Reset();
		PrefsKeysMain.setFirstVersion(2);
		// JSON booleans and numbers are read as well as strings. "v2" and "maybe" cannot be read,
		// so firstVersion stays 2 and isHacker stays false.
		CloudAttributes.saveAttributesFromCloudToPrefs(JsonMapper.ToObject("{\"adsEnabled\":false,\"firstVersion\":\"v2\",\"lastVersion\":9,\"isHacker\":\"maybe\"}"));

		Assert.False(PrefsKeysMain.getAdsEnabled());
		Assert.Equal(2, PrefsKeysMain.getFirstVersion());
		Assert.Equal(9, PrefsKeysMain.getLastVersion());
		Assert.False(PrefsKeysMultiplayer.getIsHacker());
	}

	[Fact]
	public void J08_EachSignInBringsTheAccountsAttributesDownAndAMarkStays()
	{
		Engine.Reset();
		BrainCloudConnect c = new GameObject("Connect").AddComponent<BrainCloudConnect>();
		// Attributes stored on the backend account are written into prefs on the next
		// authentication.
		BrainCloudWrapper.GetBC().PlayerStateService.UpdateAttributes("{" + AbBlock + "}", false, null, null, null);
		c.TryAuthenticate();
		Assert.Equal("t1", PrefsKeysBackend.getAbtestID());

		// After marking the player and calling stuffBought, a later sign-in still leaves the mark
		// in place.
		HackerDetector.setPlayerIsHacker();
		CloudPrefsManager.Instance.stuffBought();
		c.TryAuthenticate();
		Assert.True(PrefsKeysMultiplayer.getIsHacker());
	}
}
