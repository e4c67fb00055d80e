/*
 * Collects, in recorded order, the payload of each analytics event with the given name.
 */
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

// Reads back the events the analytics stand-in kept.
public static class Reports
{
	public static List<IDictionary<string, object>> Of(string name)
	{
		List<IDictionary<string, object>> found = new List<IDictionary<string, object>>();
		foreach (KeyValuePair<string, IDictionary<string, object>> e in UnityAnalytics.events)
		{
			// An empty result means no match, and Assert.Single relies on the count.
			if (e.Key == name) found.Add(e.Value);
		}
		return found;
	}
}
