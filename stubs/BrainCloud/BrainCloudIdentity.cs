// Stands in for brainCloud's identity service: attaches an email to the signed-in account or merges it into the email's account.
namespace BrainCloud
{
	public class BrainCloudIdentity
	{
		BrainCloudClient client;

		public BrainCloudIdentity(BrainCloudClient client)
		{
			this.client = client;
		}

		public void AttachEmailIdentity(string email, string password, SuccessCallback success, FailureCallback failure, object cbObject = null)
		{
			int reason = client.current == null ? 40304 : (BrainCloudClient.FindByEmail(email) != null ? 40212 : 0);
			if (BrainCloudClient.Failed(reason, failure, cbObject)) return;
			client.current.email = email;
			client.current.password = password;
			BrainCloudClient.Succeed(client.current, success, cbObject);
		}

		// The signed-in anonymous account is merged into the email's account, which becomes the signed-in one.
		public void MergeEmailIdentity(string email, string password, SuccessCallback success, FailureCallback failure, object cbObject = null)
		{
			BrainCloudClient.Account account = BrainCloudClient.FindByEmail(email);
			int reason = client.current == null ? 40304 : (account == null ? 40206 : (account.password != password ? 40307 : 0));
			if (BrainCloudClient.Failed(reason, failure, cbObject)) return;
			if (account != client.current)
			{
				BrainCloudClient.accounts.Remove(client.current);
				account.anonymousId = client.current.anonymousId;
				client.current = account;
			}
			BrainCloudClient.Succeed(account, success, cbObject);
		}
	}
}
