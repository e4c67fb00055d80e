using LitJson;

/// <summary>
/// Key tests on what the cloud answers: a JSON object and a plain dictionary.
/// </summary>
public static class BrainCloudJsonHelper
{
	public static bool JsonDataContainsKey(JsonData data, string key)
	{
		if (data == null || !data.IsObject)
		{
			return false;
		}
		return data.ContainsKey(key);
	}

	public static bool tDictionaryContainsKey(System.Collections.IDictionary dictionary, string key)
	{
		if (dictionary == null)
		{
			return false;
		}
		return dictionary.Contains(key);
	}
}
