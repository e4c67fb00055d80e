/*
 * Tests account handling on BrainCloudConnect: anonymous sign-in when it wakes, upgrading to an
 * email account, logout, merging into an existing email account and password reset. It also checks
 * the event raised for each kind of bad input or backend reason code. connect builds the component
 * and records each raised event's name in raised, clearing it first. existingAccount seeds the
 * backend's account list, and act runs one named action.
 */
using System.Collections.Generic;
using BrainCloud;
using UnityEngine;
using Xunit;

public class J10_BackendAccount
{
	/// <summary>
	/// Static so the event handlers can reach it; connect clears it, so each test sees only its own
	/// events.
	/// </summary>
	static List<string> raised = new List<string>();

	// The Connect scene's object; it signs in as it wakes. Every event it raises is noted by name.
	static BrainCloudConnect connect()
	{
		raised.Clear();
		BrainCloudConnect c = new GameObject("Connect").AddComponent<BrainCloudConnect>();
		c.OnRegistrationCompletedEvent += delegate { raised.Add("Registered"); };
		c.OnLoginFirstTimeCompletedEvent += delegate { raised.Add("Merged"); };
		c.OnEmailAlreadyTakenEvent += delegate { raised.Add("EmailTaken"); };
		c.WrongPasswordEvent += delegate { raised.Add("WrongPassword"); };
		c.EmailNotRegisteredEvent += delegate { raised.Add("EmailNotRegistered"); };
		c.UserDoesNotExistEvent += delegate { raised.Add("UserDoesNotExist"); };
		c.PasswordResetSuccessEvent += delegate { raised.Add("PasswordReset"); };
		c.InvalidEmailEvent += delegate { raised.Add("InvalidEmail"); };
		c.PasswordTooShortEvent += delegate { raised.Add("PasswordTooShort"); };
		c.InternetConnectionError += delegate { raised.Add("NoInternet"); };
		return c;
	}

	static void existingAccount(string email, string password)
	{
		BrainCloudClient.Account account = new BrainCloudClient.Account();
		account.email = email;
		account.password = password;
		BrainCloudClient.accounts.Add(account);
	}

	static void act(BrainCloudConnect c, string action, string email, string password)
	{
		if (action == "upgrade") c.TryUpgradeAccount(email, password);
		if (action == "merge") c.TryMergeAccount(email, password);
		if (action == "reset") c.ResetPassword(email);
	}

	[Fact]
	public void J10_SignInUpgradeLogOutMergeAndResetPassword()
	{
		Engine.Reset();
		BrainCloudConnect c = connect();
		Assert.True(c.IsAuthenticated());
		Assert.False(c.IsEmailAuthenticated());

		// Upgrading stores the email in plain prefs. The password is kept only under an encrypted
		// key, never as user_password.
		c.TryUpgradeAccount("dog@example.com", "secret1");
		Assert.True(c.IsEmailAuthenticated());
		Assert.Equal("dog@example.com", PlayerPrefs.GetString("user_email"));
		Assert.False(PlayerPrefs.HasKey("user_password"));
		Assert.NotEqual("secret1", PlayerPrefs.GetString("user_password_crypt"));
		c.TryAuthenticate();
		Assert.True(c.IsEmailAuthenticated());

		// Logout loads the logout handler scene on the next step and removes the stored email.
		c.Logout();
		Engine.Step(0.1f);
		Assert.Equal(SceneManager.logoutHandler, Application.loadedLevelName);
		Assert.False(c.IsEmailAuthenticated());
		Assert.False(PlayerPrefs.HasKey("user_email"));

		// Sign in anonymously again, then merge back into the email account created above.
		c.TryAuthenticate();
		c.TryMergeAccount("dog@example.com", "secret1");
		Assert.True(c.IsEmailAuthenticated());
		Assert.False(PlayerPrefs.HasKey("user_password"));
		c.ResetPassword("dog@example.com");

		// Only success events are raised, in the order the actions ran.
		Assert.Equal(new[] { "Registered", "Merged", "PasswordReset" }, raised);
		Assert.Equal(2, Reports.Of("reportAuthenticateSuccess").Count);
		Assert.Equal(2, Reports.Of("reportAuthenticateEmailSuccess").Count);
		Assert.Single(Reports.Of("reportLogoutTry"));
	}

	[Theory]
	[InlineData("upgrade", "dog.example.com", "secret1", "InvalidEmail")]
	[InlineData("upgrade", "dog@example.com", "12345", "PasswordTooShort")]
	[InlineData("merge", "dog@example", "secret1", "InvalidEmail")]
	[InlineData("merge", "dog@example.com", "", "PasswordTooShort")]
	[InlineData("reset", "@example.com", "", "InvalidEmail")]
	public void J10_InvalidInputRaisesItsEventAndSendsNothing(string action, string email, string password, string expected)
	{
		Engine.Reset();
		BrainCloudConnect c = connect();

		// A malformed email, or a password that is five characters or empty, is caught before any
		// upgrade or merge attempt is reported.
		act(c, action, email, password);

		Assert.Equal(new[] { expected }, raised);
		Assert.Empty(Reports.Of("reportUpgradeAccountTry"));
		Assert.Empty(Reports.Of("reportMergeAccountTry"));
		Assert.False(c.IsEmailAuthenticated());
	}

	[Theory]
	[InlineData("upgrade", "taken@example.com", "secret1", "EmailTaken", 40212)]
	[InlineData("merge", "taken@example.com", "wrong-pass", "WrongPassword", 40307)]
	[InlineData("merge", "nobody@example.com", "secret1", "EmailNotRegistered", 40206)]
	[InlineData("reset", "nobody@example.com", "", "UserDoesNotExist", 0)]
	[InlineData("upgrade", "offline@example.com", "secret1", "NoInternet", 90001)]
	public void J10_ReasonCodeRaisesItsEventAndIsReported(string action, string email, string password, string expected, int reportedReason)
	{
		Engine.Reset();
		// The seeded account is what the first two cases run into as an existing email.
		existingAccount("taken@example.com", "secret1");
		BrainCloudConnect c = connect();
		// With the network marked unreachable, the upgrade fails with the no-internet event.
		if (email.StartsWith("offline")) Application.internetReachability = NetworkReachability.NotReachable;

		act(c, action, email, password);

		Assert.Equal(new[] { expected }, raised);
		Assert.False(c.IsEmailAuthenticated());
		// The reset case sends no error report, so only upgrade and merge failures are checked for
		// their reported reason code.
		if (reportedReason != 0)
		{
			string report = action == "upgrade" ? "reportUpgradeAccountError" : "reportMergeAccountError";
			Assert.Equal(reportedReason, Assert.Single(Reports.Of(report))["reason"]);
		}
	}
}
