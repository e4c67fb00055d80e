// Stands in for brainCloud's BrainCloudWrapper: signs in and keeps the profile and anonymous ids in PlayerPrefs.
using BrainCloud;
using UnityEngine;

public class BrainCloudWrapper
{
	const string PROFILE_ID = "brainCloud.profileId";
	const string ANONYMOUS_ID = "brainCloud.anonymousId";
	const string AUTHENTICATION_TYPE = "brainCloud.authenticationType";
	static BrainCloudWrapper instance = new BrainCloudWrapper();

	/// <summary>
	/// Takes no app id, secret, server address or version, unlike brainCloud's wrapper Initialize;
	/// it only resets the shared client so that no account is signed in.
	/// </summary>
	public static void Initialize()
	{
		BrainCloudClient.Get().Initialize();
	}

	public static BrainCloudClient GetBC()
	{
		return BrainCloudClient.Get();
	}

	public static BrainCloudWrapper GetInstance()
	{
		return instance;
	}

	public string GetStoredProfileId()
	{
		return PlayerPrefs.GetString(PROFILE_ID);
	}

	public string GetStoredAnonymousId()
	{
		return PlayerPrefs.GetString(ANONYMOUS_ID);
	}

	public void ResetStoredProfileId()
	{
		PlayerPrefs.DeleteKey(PROFILE_ID);
	}

	public void ResetStoredAnonymousId()
	{
		PlayerPrefs.DeleteKey(ANONYMOUS_ID);
	}

	public void ResetStoredAuthenticationType()
	{
		PlayerPrefs.DeleteKey(AUTHENTICATION_TYPE);
	}

	// Signs in the account of the stored anonymous id, made (with a new id) where there is none.
	public void AuthenticateAnonymous(SuccessCallback success, FailureCallback failure)
	{
		// The only failure here is being offline; accounts are found or made in the in-memory
		// list, not on a server.
		if (BrainCloudClient.Failed(0, failure, null)) return;
		string anonymousId = GetStoredAnonymousId();
		BrainCloudClient.Account account = null;
		foreach (BrainCloudClient.Account a in BrainCloudClient.accounts)
		{
			if (anonymousId != "" && a.anonymousId == anonymousId) account = a;
		}
		if (account == null)
		{
			account = new BrainCloudClient.Account();
			account.anonymousId = anonymousId != "" ? anonymousId : System.Guid.NewGuid().ToString();
			BrainCloudClient.accounts.Add(account);
		}
		SignIn(account, "Anonymous", success);
	}

	// Signs in the email's account; with forceCreate an unknown email gets a new account.
	public void AuthenticateEmailPassword(string email, string password, bool forceCreate, SuccessCallback success, FailureCallback failure)
	{
		if (BrainCloudClient.Failed(0, failure, null)) return;
		BrainCloudClient.Account account = BrainCloudClient.FindByEmail(email);
		if (account == null && forceCreate)
		{
			account = new BrainCloudClient.Account();
			account.anonymousId = System.Guid.NewGuid().ToString();
			account.email = email;
			account.password = password;
			BrainCloudClient.accounts.Add(account);
		}
		int reason = account == null ? 40206 : (account.password != password ? 40307 : 0);
		if (BrainCloudClient.Failed(reason, failure, null)) return;
		SignIn(account, "Email", success);
	}

	void SignIn(BrainCloudClient.Account account, string type, SuccessCallback success)
	{
		GetBC().current = account;
		PlayerPrefs.SetString(PROFILE_ID, account.profileId);
		PlayerPrefs.SetString(ANONYMOUS_ID, account.anonymousId);
		PlayerPrefs.SetString(AUTHENTICATION_TYPE, type);
		BrainCloudClient.Succeed(account, success, null);
	}
}
