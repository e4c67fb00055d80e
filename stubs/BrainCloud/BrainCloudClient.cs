// Stands in for the brainCloud client and its services: a sign-in service that keeps its accounts in memory and answers at once.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace BrainCloud
{
	public delegate void SuccessCallback(string jsonResponse, object cbObject);
	public delegate void FailureCallback(int status, int reasonCode, string jsonError, object cbObject);

	public class BrainCloudClient
	{
		public class Account
		{
			public string profileId = System.Guid.NewGuid().ToString();
			public string anonymousId;
			public string email;
			public string password;
			public string playerName;
			public List<string> files = new List<string>();
			public Dictionary<string, double> statistics = new Dictionary<string, double>();
			public Dictionary<string, string> attributes = new Dictionary<string, string>();
		}

		// The server's accounts; they outlive the client, as a server's would (the host may clear them).
		public static List<Account> accounts = new List<Account>();
		// The app's global properties, which the host sets.
		public static Dictionary<string, string> globalProperties = new Dictionary<string, string>();
		static BrainCloudClient instance = new BrainCloudClient();

		public Account current;
		public BrainCloudPlayerState PlayerStateService;
		public BrainCloudAuthentication AuthenticationService;
		public BrainCloudPlayerStatistics PlayerStatisticsService;
		public BrainCloudFile FileService;
		public BrainCloudGlobalApp GlobalAppService;
		public BrainCloudPushNotification PushNotificationService;
		internal bool initialized;

		public BrainCloudClient()
		{
			PlayerStateService = new BrainCloudPlayerState(this);
			AuthenticationService = new BrainCloudAuthentication();
			PlayerStatisticsService = new BrainCloudPlayerStatistics(this);
			FileService = new BrainCloudFile(this);
			GlobalAppService = new BrainCloudGlobalApp();
			PushNotificationService = new BrainCloudPushNotification(this);
		}

		public static BrainCloudClient Get()
		{
			return instance;
		}

		/// <summary>
		/// Takes none of the server address, app id, secret or version that brainCloud's Initialize
		/// needs; here it only marks the client initialized and signs the current account out.
		/// </summary>
		public void Initialize()
		{
			initialized = true;
			current = null;
		}

		public bool IsInitialized()
		{
			return initialized;
		}

		public bool IsAuthenticated()
		{
			return current != null;
		}

		// It answers at once, so no call times out.
		public void SetAuthenticationPacketTimeout(int seconds)
		{
		}

		/// <summary>
		/// Ignored as well; brainCloud uses this list as the timeouts of a packet's successive
		/// retries.
		/// </summary>
		public void SetPacketTimeouts(List<int> timeouts)
		{
		}

		public static Account FindByEmail(string email)
		{
			foreach (Account account in accounts)
			{
				if (account.email == email) return account;
			}
			return null;
		}

		// Calls failure and answers true when the device is offline (90001) or reasonCode is set; the status is the code's first three digits.
		public static bool Failed(int reasonCode, FailureCallback failure, object cbObject)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) reasonCode = 90001;
			if (reasonCode == 0) return false;
			int status = reasonCode / 100;
			if (failure != null) failure(status, reasonCode, "{\"status\":" + status + ",\"reason_code\":" + reasonCode + ",\"status_message\":\"Error " + reasonCode + "\"}", cbObject);
			return true;
		}

		// Answers success with {"status":200,"data":data}; the account's profile where data is null.
		public static void Succeed(Account account, SuccessCallback success, object cbObject, string data = null)
		{
			if (data == null) data = "{\"profileId\":\"" + account.profileId + "\",\"playerName\":\"" + account.playerName + "\"}";
			// The success callback runs before the request method returns, unlike brainCloud,
			// which queues the response and calls back later from the client's update loop
			// (RunCallbacks).
			if (success != null) success("{\"status\":200,\"data\":" + data + "}", cbObject);
		}
	}

	public class BrainCloudPlayerState
	{
		BrainCloudClient client;

		public BrainCloudPlayerState(BrainCloudClient client)
		{
			this.client = client;
		}

		public void Logout(SuccessCallback success, FailureCallback failure, object cbObject)
		{
			BrainCloudClient.Account account = client.current;
			if (BrainCloudClient.Failed(account == null ? 40304 : 0, failure, cbObject)) return;
			client.current = null;
			BrainCloudClient.Succeed(account, success, cbObject);
		}

		public void UpdatePlayerName(string playerName, SuccessCallback success, FailureCallback failure, object cbObject)
		{
			if (BrainCloudClient.Failed(client.current == null ? 40304 : 0, failure, cbObject)) return;
			client.current.playerName = playerName;
			BrainCloudClient.Succeed(client.current, success, cbObject);
		}

		public void GetAttributes(SuccessCallback success, FailureCallback failure, object cbObject)
		{
			UpdateAttributes("{}", false, success, failure, cbObject);
		}

		// Sets the attributes of the JSON object (all others dropped when wipeExisting) and answers them.
		public void UpdateAttributes(string jsonAttributes, bool wipeExisting, SuccessCallback success, FailureCallback failure, object cbObject)
		{
			if (BrainCloudClient.Failed(client.current == null ? 40304 : 0, failure, cbObject)) return;
			Dictionary<string, string> attributes = client.current.attributes;
			if (wipeExisting) attributes.Clear();
			foreach (JsonProperty property in JsonDocument.Parse(jsonAttributes).RootElement.EnumerateObject())
			{
				attributes[property.Name] = property.Value.GetRawText();
			}
			string json = "";
			foreach (KeyValuePair<string, string> pair in attributes)
			{
				json += (json == "" ? "" : ",") + "\"" + pair.Key + "\":" + pair.Value;
			}
			BrainCloudClient.Succeed(client.current, success, cbObject, "{\"attributes\":{" + json + "}}");
		}
	}

	public class BrainCloudPlayerStatistics
	{
		BrainCloudClient client;

		public BrainCloudPlayerStatistics(BrainCloudClient client)
		{
			this.client = client;
		}

		public void ReadAllPlayerStats(SuccessCallback success, FailureCallback failure, object cbObject)
		{
			IncrementPlayerStats("{}", success, failure, cbObject);
		}

		// Adds the numbers of the JSON object to the statistics and answers them all.
		public void IncrementPlayerStats(string jsonData, SuccessCallback success, FailureCallback failure, object cbObject)
		{
			if (BrainCloudClient.Failed(client.current == null ? 40304 : 0, failure, cbObject)) return;
			Dictionary<string, double> statistics = client.current.statistics;
			foreach (JsonProperty property in JsonDocument.Parse(jsonData).RootElement.EnumerateObject())
			{
				double value;
				statistics.TryGetValue(property.Name, out value);
				statistics[property.Name] = value + property.Value.GetDouble();
			}
			string json = "";
			foreach (KeyValuePair<string, double> pair in statistics)
			{
				json += (json == "" ? "" : ",") + "\"" + pair.Key + "\":" + pair.Value.ToString(CultureInfo.InvariantCulture);
			}
			BrainCloudClient.Succeed(client.current, success, cbObject, "{\"statistics\":{" + json + "}}");
		}
	}

	public class BrainCloudFile
	{
		BrainCloudClient client;

		public BrainCloudFile(BrainCloudClient client)
		{
			this.client = client;
		}

		public void ListUserFiles(SuccessCallback success, FailureCallback failure, object cbObject)
		{
			if (BrainCloudClient.Failed(client.current == null ? 40304 : 0, failure, cbObject)) return;
			string json = "";
			foreach (string file in client.current.files)
			{
				json += (json == "" ? "" : ",") + "{\"fileName\":\"" + file + "\"}";
			}
			BrainCloudClient.Succeed(client.current, success, cbObject, "{\"fileList\":[" + json + "]}");
		}
	}

	public class BrainCloudGlobalApp
	{
		public void ReadProperties(SuccessCallback success, FailureCallback failure, object cbObject)
		{
			if (BrainCloudClient.Failed(0, failure, cbObject)) return;
			string json = "";
			foreach (KeyValuePair<string, string> pair in BrainCloudClient.globalProperties)
			{
				json += (json == "" ? "" : ",") + "\"" + pair.Key + "\":{\"name\":\"" + pair.Key + "\",\"value\":\"" + pair.Value + "\"}";
			}
			BrainCloudClient.Succeed(null, success, cbObject, "{" + json + "}");
		}
	}

	public class BrainCloudPushNotification
	{
		BrainCloudClient client;

		public BrainCloudPushNotification(BrainCloudClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// The platform and token are dropped and nothing is registered, unlike brainCloud, which
		/// stores the device token on the server so that pushes can reach the device.
		/// </summary>
		public void RegisterPushNotificationDeviceToken(string platform, string token, SuccessCallback success, FailureCallback failure, object cbObject)
		{
			if (BrainCloudClient.Failed(client.current == null ? 40304 : 0, failure, cbObject)) return;
			BrainCloudClient.Succeed(client.current, success, cbObject);
		}
	}

	public class BrainCloudAuthentication
	{
		/// <summary>
		/// Empty in this stub; brainCloud's version clears the profile id that its authentication
		/// service keeps for the next sign-in. Here no id is kept on this service at all.
		/// </summary>
		public void ClearSavedProfileID()
		{
		}

		public void ResetEmailPassword(string email, SuccessCallback success, FailureCallback failure, object cbObject)
		{
			BrainCloudClient.Account account = BrainCloudClient.FindByEmail(email);
			if (BrainCloudClient.Failed(account == null ? 40209 : 0, failure, cbObject)) return;
			BrainCloudClient.Succeed(account, success, cbObject);
		}
	}
}
