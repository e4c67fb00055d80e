/*
 * Checks how the Connect scene starts. Each test calls Engine.Reset, sets up reachability or a
 * stored login where the case needs it, and builds the scene with boot. It then steps the engine
 * and asserts the sign-in state and the loaded level. boot adds the given accounts, loads the
 * connector level and runs one zero step, and only then adds InfoFeedback and BrainCloudConnect.
 */
using BrainCloud;
using UnityEngine;
using Xunit;

public class J01_Boot
{
	// What the Connect scene holds, as the start program builds it.
	static BrainCloudConnect boot(params BrainCloudClient.Account[] accounts)
	{
		BrainCloudClient.accounts.AddRange(accounts);
		Application.LoadLevel(SceneManager.backendConnector);
		Engine.Step(0);
		new GameObject("InfoFeedback").AddComponent<InfoFeedback>();
		return new GameObject("BrainCloudConnect").AddComponent<BrainCloudConnect>();
	}

	[Fact]
	public void J01_SignsInAnonymouslyThenLoadsMainMenuAfterTimeout()
	{
		Engine.Reset();
		BrainCloudConnect connect = boot();
		Assert.True(connect.IsAuthenticated());
		Assert.False(connect.IsEmailAuthenticated());
		Assert.True(BrainCloudWrapper.GetBC().IsAuthenticated());
		Assert.NotEqual("", BrainCloudWrapper.GetInstance().GetStoredAnonymousId());

		// The two runs bracket the switch: after 7.8 s the level is still the connector, and by
		// 8.2 s it is the main menu.
		Engine.Run(7.8f, 0.1f);
		Assert.Equal(SceneManager.backendConnector, Application.loadedLevelName);
		Engine.Run(0.4f, 0.1f);
		Assert.Equal(SceneManager.mainMenu, Application.loadedLevelName);
		Assert.True(connect != null);
		Assert.True(InfoFeedback.Instance != null);
	}

	[Fact]
	public void J01_OfflineSkipsSignInAndLoadsMainMenuAtOnce()
	{
		Engine.Reset();
		Application.internetReachability = NetworkReachability.NotReachable;
		BrainCloudConnect connect = boot();
		Engine.Step(0.1f);
		Assert.Equal(SceneManager.mainMenu, Application.loadedLevelName);
		Assert.False(connect.IsAuthenticated());
		Assert.False(BrainCloudWrapper.GetBC().IsAuthenticated());
	}

	[Fact]
	public void J01_FailedStoredEmailSignInLeavesConnectAtOnce()
	{
		Engine.Reset();
		PlayerPrefs.SetString("user_email", "dog@example.com");
		// This stored password differs from the account's secret1, so the stored email sign-in
		// fails.
		PlayerPrefs.SetString("user_password", "wrong12");
		BrainCloudClient.Account account = new BrainCloudClient.Account();
		account.email = "dog@example.com";
		account.password = "secret1";
		BrainCloudConnect connect = boot(account);
		Engine.Step(0.1f);
		Assert.False(connect.IsAuthenticated());
		Assert.Equal(SceneManager.mainMenu, Application.loadedLevelName);
	}
}
