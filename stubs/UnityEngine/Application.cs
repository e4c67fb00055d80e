// Stands in for UnityEngine.Application (scenes, files, URLs, reachability), Screen, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static bool runInBackground;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string lastOpenedURL;
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }
		static string pendingLevel;
		static List<string> levels = new List<string>();

		public static string persistentDataPath
		{
			get
			{
				// Reading this makes a new folder under the temp path for each process, unlike
				// Unity's fixed folder for each application.
				string path = Path.Combine(Path.GetTempPath(), "unity-stand-in-" + Environment.ProcessId);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// The level is loaded at the end of the frame.
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		internal static void FinishLoad()
		{
			if (pendingLevel == null)
			{
				return;
			}
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go && go.transform.parent == null && !go.keepOnLoad)
				{
					go.DestroyObject();
				}
			}
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			loadedLevelName = name;
			// The index is the order in which names were first loaded, not the build-settings
			// index Unity gives.
			loadedLevel = levels.IndexOf(name);
			Console.WriteLine("Scene loaded: " + name);
			Engine.SendToAll("OnLevelWasLoaded", loadedLevel);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			lastOpenedURL = url;
		}

		// Writes a blank PNG of the screen's size into the persistent data folder.
		public static void CaptureScreenshot(string fileName)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), Texture2D.BlankPNG(Screen.width, Screen.height));
		}

		internal static void Reset()
		{
			pendingLevel = null;
			loadedLevelName = "";
			loadedLevel = 0;
			levels.Clear();
			lastOpenedURL = null;
			runInBackground = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Screen.width = 1280;
			Screen.height = 720;
			if (Directory.Exists(persistentDataPath))
			{
				Directory.Delete(persistentDataPath, true);
			}
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so nothing outlives the process; Unity saves PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Debug
	{
		// Every line logged, as printed ("Log: ", "Warning: ", "Error: " and the message), for the host to read.
		public static List<string> logs = new List<string>();

		static void Print(string kind, object message)
		{
			string line = kind + ": " + message;
			logs.Add(line);
			Console.WriteLine(line);
		}

		public static void Log(object message)
		{
			Print("Log", message);
		}

		public static void LogWarning(object message)
		{
			Print("Warning", message);
		}

		public static void LogError(object message)
		{
			Print("Error", message);
		}

		public static void LogError(object message, Object context)
		{
			Print("Error", message);
		}
	}
}
