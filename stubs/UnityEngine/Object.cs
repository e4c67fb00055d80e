// Stands in for UnityEngine.Object (fake-null after Destroy, Instantiate, Find) and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal bool keepOnLoad;
		string objName = "";

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a;
			bool bNull = !b;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			Object other = o as Object;
			if (ReferenceEquals(o, null) || !ReferenceEquals(other, null))
			{
				return this == other;
			}
			return false;
		}

		internal Object CloneMembers()
		{
			return (Object)MemberwiseClone();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object o)
		{
			if (!o)
			{
				return;
			}
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				go.DestroyObject();
			}
			else if (c != null)
			{
				c.gameObject.RemoveComponent(c);
			}
			else
			{
				// A plain Object is marked destroyed at once, so it tests as null right away,
				// whereas Unity's Destroy waits until after the current Update loop.
				o.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Component c = o as Component;
			GameObject go = c != null ? c.gameObject : o as GameObject;
			if (go != null)
			{
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null)
			{
				return GameObject.Clone(go);
			}
			Component c = original as Component;
			if (c != null)
			{
				GameObject copy = GameObject.Clone(c.gameObject);
				return copy.GetComponent(c.GetType());
			}
			return original.CloneMembers();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in FindObjectsOfType(typeof(T)))
			{
				found.Add((T)o);
			}
			return found.ToArray();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type t)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}
}
