// Stands in for UnityEngine.MonoBehaviour: Invoke, coroutines, and message methods found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time)
		{
			InvokeRepeating(method, time, -1);
		}

		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Engine.Invocation i = new Engine.Invocation();
			i.owner = this;
			i.method = method;
			i.due = Time.time + time;
			i.rate = repeatRate;
			Engine.invokes.Add(i);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(delegate(Engine.Invocation i) { return i.owner == this; });
		}

		public void CancelInvoke(string method)
		{
			Engine.invokes.RemoveAll(delegate(Engine.Invocation i) { return i.owner == this && i.method == method; });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// No check is made that the GameObject is active here, unlike Unity, which logs an
			// error and starts no coroutine for a script on an inactive GameObject.
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string method)
		{
			return StartCoroutine(method, null);
		}

		public Coroutine StartCoroutine(string method, object value)
		{
			if (!Messages.Has(this, method))
			{
				Debug.LogError("Coroutine '" + method + "' couldn't be started!");
				return null;
			}
			return Engine.StartCoroutine(this, (IEnumerator)Messages.Invoke(this, method, value, value != null), method);
		}

		public void StopCoroutine(string method)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.owner == this && c.method == method)
				{
					c.done = true;
				}
			}
		}
	}

	// Finds and calls the message methods by name, whatever their visibility.
	static class Messages
	{
		static Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo>();

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && n <= 1 && (found == null || (n == 1) == withArg))
					{
						found = m;
					}
				}
			}
			cache[key] = found;
			return found;
		}

		internal static bool Has(Component c, string name)
		{
			return Find(c.GetType(), name, false) != null;
		}

		// Calls the method and answers what it returns; throws what it throws.
		internal static object Invoke(Component c, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(c.GetType(), name, withArg);
			if (m == null)
			{
				throw new MissingMethodException(c.GetType().Name, name);
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				args[0] = withArg ? arg : ps[0].HasDefaultValue ? ps[0].DefaultValue : ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null;
			}
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		// Calls the method if the component has it, logging what it throws as Unity does; answers whether it had it.
		internal static bool Call(Component c, string name, object arg, bool withArg)
		{
			if (!(c is MonoBehaviour) || Find(c.GetType(), name, withArg) == null)
			{
				return false;
			}
			try
			{
				Invoke(c, name, arg, withArg);
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
			}
			return true;
		}

		internal static bool Call(Component c, string name)
		{
			return Call(c, name, null, false);
		}

		internal static void Send(List<GameObject> targets, string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (!c.destroyed && Call(c, method, value, value != null))
					{
						received = true;
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + method + " has no receiver!");
			}
		}
	}
}
