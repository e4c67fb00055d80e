// Stands in for NGUI's Localization: the text for a key from the language table, which the host fills.
using System.Collections.Generic;

public static class Localization
{
	public static Dictionary<string, string> table = new Dictionary<string, string>();

	public static string Get(string key)
	{
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}
}
