// Stands in for the engine's player loop: the host class Engine (Step, Run, Reset) and UnityEngine.Time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// Advances only by the frame lengths given to Engine.Step, not by the real clock Unity
		/// reads.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
			internal float rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();

		// Runs one frame of the given length: Start, Update, invokes, coroutines, LateUpdate, OnGUI, a pending scene load.
		public static void Step(float seconds)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started && IsLive(b))
				{
					b.started = true;
					Messages.Call(b, "Start");
				}
			}
			// No FixedUpdate is sent here; Unity calls it at fixed steps before Update.
			Send("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (!i.owner)
				{
					invokes.Remove(i);
				}
				else if (Time.time + 0.0001f >= i.due && invokes.Contains(i))
				{
					if (i.rate < 0)
					{
						invokes.Remove(i);
					}
					else
					{
						i.due += Math.Max(i.rate, 0.0001f);
					}
					Messages.Call(i.owner, i.method);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (!c.owner || !c.owner.gameObject.activeInHierarchy))
				{
					c.done = true;
				}
				if (!c.done && c.frame != Time.frameCount && Ready(c))
				{
					Resume(c);
				}
			}
			coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
			Send("LateUpdate");
			Camera.current = Camera.main;
			GUI.text.Clear();
			Send("OnGUI");
			Application.FinishLoad();
		}

		// Runs frames of the given step for the given time.
		public static void Run(float seconds, float step)
		{
			int frames = (int)Math.Ceiling(seconds / step - 0.0001f);
			for (int i = 0; i < frames; i++)
			{
				Step(step);
			}
		}

		// Destroys every object and clears time, the loaded level, prefs, assets, input and kept events.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go && go.transform.parent == null)
				{
					go.DestroyObject();
				}
			}
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			Time.timeScale = 1;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0;
			Time.frameCount = 0;
			Camera.current = null;
			GUI.text.Clear();
			Application.Reset();
			RenderSettings.Reset();
			AudioListener.pause = false;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll();
			Resources.assets.Clear();
			WWW.served.Clear();
			Input.Reset();
			Debug.logs.Clear();
			UnityEngine.Cloud.Analytics.UnityAnalytics.events.Clear();
			Social.Reset();
			AndroidBilling.paidProducts.Clear();
			AndroidBilling.issuedReceipts.Clear();
			BrainCloud.BrainCloudClient.accounts.Clear();
			BrainCloud.BrainCloudClient.globalProperties.Clear();
			BrainCloud.BrainCloudClient.Get().current = null;
			BrainCloud.BrainCloudClient.Get().initialized = false;
			Everyplay.recording = Everyplay.paused = Everyplay.hasRecording = false;
			Everyplay.playCount = 0;
			Everyplay.metadata.Clear();
			PhotonNetwork.Reset();
			Localization.table.Clear();
			EasyTouch.Reset();
			GameCenterManager.Reset();
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && IsLive(b))
					{
						live.Add(b);
					}
				}
			}
			return live;
		}

		static bool IsLive(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.started && IsLive(b))
				{
					Messages.Call(b, message);
				}
			}
		}

		// Sends a message to every live behaviour, for the engine's events (a level loaded).
		internal static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (IsLive(b))
				{
					Messages.Call(b, message, arg, true);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.method = method;
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds)
			{
				return Time.time + 0.0001f >= c.until;
			}
			if (c.wait is WWW)
			{
				return ((WWW)c.wait).isDone;
			}
			if (c.wait is Coroutine)
			{
				return ((Coroutine)c.wait).done;
			}
			// Any other yielded value, such as WaitForEndOfFrame, waits for the next frame here,
			// while Unity resumes WaitForEndOfFrame later in the same frame.
			return true;
		}

		static void Resume(Coroutine c)
		{
			c.frame = Time.frameCount;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogError(e.ToString());
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds)
			{
				c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
			}
		}

		internal static void Wake(Component c)
		{
			c.awoken = true;
			Messages.Call(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed && c.go.activeInHierarchy)
			{
				Messages.Call(c, "OnEnable");
			}
		}

		internal static void ChangeActivity(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (active && !c.awoken)
				{
					Wake(c);
				}
				else if (b != null && b.enabled && c.awoken)
				{
					Messages.Call(c, active ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					ChangeActivity(child.gameObject, active);
				}
			}
		}

		internal static void Unload(Component c, bool wasActive)
		{
			Behaviour b = c as Behaviour;
			if (wasActive && c.awoken && b != null && b.enabled)
			{
				Messages.Call(c, "OnDisable");
			}
			if (c.awoken)
			{
				Messages.Call(c, "OnDestroy");
			}
			c.destroyed = true;
		}
	}
}
