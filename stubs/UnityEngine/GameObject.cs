// Stands in for UnityEngine.GameObject: components, activity, lookup, messages, destruction and copies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			transform.awoken = true;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				Engine.ChangeActivity(this, value);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy)
			{
				Engine.Wake(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type t)
		{
			foreach (Component c in components)
			{
				if (t.IsInstanceOfType(c) && !c.destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
				{
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
				}
			}
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == parts[0] && go.activeInHierarchy && (name[0] != '/' || go.transform.parent == null))
				{
					if (parts.Length == 1)
					{
						return go;
					}
					Transform t = go.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy)
					{
						return t.gameObject;
					}
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here; Unity throws for it.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string method)
		{
			SendMessage(method, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string method, object value)
		{
			SendMessage(method, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string method, SendMessageOptions options)
		{
			SendMessage(method, null, options);
		}

		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			Messages.Send(new List<GameObject> { this }, method, value, options);
		}

		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			List<GameObject> targets = new List<GameObject>();
			foreach (Transform t in GetComponentsInChildren<Transform>())
			{
				targets.Add(t.gameObject);
			}
			Messages.Send(targets, method, value, options);
		}

		public void SendMessageUpwards(string method, object value, SendMessageOptions options)
		{
			List<GameObject> targets = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				targets.Add(t.gameObject);
			}
			Messages.Send(targets, method, value, options);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		internal void DestroyObject()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyObject();
			}
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray())
			{
				if (c != transform)
				{
					Engine.Unload(c, wasActive);
				}
			}
			destroyed = true;
			transform.destroyed = true;
			Engine.objects.Remove(this);
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
		}

		internal void RemoveComponent(Component c)
		{
			if (c != transform)
			{
				Engine.Unload(c, activeInHierarchy);
				components.Remove(c);
			}
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			map[this] = copy;
			map[transform] = copy.transform;
			copy.active = active;
			copy.layer = layer;
			copy.tag = tag;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			if (parent != null)
			{
				copy.transform.SetParent(parent, false);
			}
			foreach (Component c in components)
			{
				if (c != transform)
				{
					Component cc = (Component)c.CloneMembers();
					cc.go = copy;
					cc.awoken = false;
					cc.started = false;
					copy.components.Add(cc);
					map[c] = cc;
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform, map);
			}
			return copy;
		}

		// Instantiate: the copy's references into the original's hierarchy point into the copy, then it wakes.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = original.Copy(null, map);
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); o is Component && t != typeof(Component); t = t.BaseType)
				{
					foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						// Only fields that hold an Object directly are redirected here, not
						// references inside arrays or lists, which Unity redirects as well.
						Object v = f.GetValue(o) as Object;
						if (!ReferenceEquals(v, null) && map.ContainsKey(v))
						{
							f.SetValue(o, map[v]);
						}
					}
				}
			}
			if (copy.activeInHierarchy)
			{
				Engine.ChangeActivity(copy, true);
			}
			return copy;
		}
	}
}
