// Stands in for the Unity Analytics service (UnityEngine.Cloud.Analytics): it keeps and prints each event sent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
	public enum Gender
	{
		Male,
		Female,
		Unknown
	}

	public static class UnityAnalytics
	{
		// Every event sent, as (name, values), for the host to read.
		public static List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();

		static void Keep(string name, IDictionary<string, object> values)
		{
			events.Add(new KeyValuePair<string, IDictionary<string, object>>(name, values));
			string line = "Analytics: " + name;
			foreach (KeyValuePair<string, object> v in values)
			{
				line += " " + v.Key + "=" + v.Value;
			}
			Console.WriteLine(line);
		}

		public static void StartSDK(string appId)
		{
			Keep("StartSDK", new Dictionary<string, object> { { "appId", appId } });
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			// The caller's dictionary itself is kept in events, so changes made to it after this
			// call show there too.
			Keep(customEventName, eventData);
		}

		public static void Transaction(string productId, decimal amount, string currency)
		{
			Keep("Transaction", new Dictionary<string, object> { { "productId", productId }, { "amount", amount }, { "currency", currency } });
		}

		public static void SetUserGender(Gender gender)
		{
			Keep("SetUserGender", new Dictionary<string, object> { { "gender", gender } });
		}

		public static void SetUserBirthYear(int birthYear)
		{
			Keep("SetUserBirthYear", new Dictionary<string, object> { { "birthYear", birthYear } });
		}
	}
}
