// The start: does the engine's part, boots the Connect scene and runs frames until the main menu is loaded.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (Array.IndexOf(args, "--offline") >= 0)
		{
			Application.internetReachability = NetworkReachability.NotReachable;
		}
		Application.LoadLevel(SceneManager.backendConnector);
		Engine.Step(0);
		new GameObject("InfoFeedback").AddComponent<InfoFeedback>();
		new GameObject("BrainCloudConnect").AddComponent<BrainCloudConnect>();
		Console.WriteLine("Signed in: " + BrainCloudConnect.Instance.IsAuthenticated() + " (profile " + BrainCloudWrapper.GetInstance().GetStoredProfileId() + ")");
		while (Application.loadedLevelName != SceneManager.mainMenu && Time.realtimeSinceStartup < 30)
		{
			Engine.Step(0.1f);
		}
		Console.WriteLine("Scene " + Application.loadedLevelName + " at " + Time.realtimeSinceStartup.ToString("F1") + " s");
		return Application.loadedLevelName == SceneManager.mainMenu ? 0 : 1;
	}
}
