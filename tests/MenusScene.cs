using System.Reflection;
using UnityEngine;

// Builds what a menu scene holds, as its inspector wires it: every unset GameObject, Transform or component field gets an object of its own, a list an empty list.
public static class MenusScene
{
	// As the scene loads: the fields are wired before Awake.
	public static T Add<T>(string name) where T : Component
	{
		T c = Asleep<T>(name);
		c.gameObject.SetActive(true);
		return c;
	}

	// Wired but not awake yet; SetActive(true) wakes it.
	public static T Asleep<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return Fill(go.AddComponent<T>());
	}

	// The feedback overlay that the menus' Start and the store's internet check use.
	public static InfoFeedback Feedback()
	{
		InfoFeedback feedback = new GameObject("InfoFeedback").AddComponent<InfoFeedback>();
		Resources.Add("FeedbackGUI", Add<InfoFeedbackGUI>("FeedbackGUI").gameObject);
		feedback.init();
		return feedback;
	}

	public static T Fill<T>(T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) != null)
			{
				continue;
			}
			if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
			{
				f.SetValue(c, System.Activator.CreateInstance(f.FieldType));
			}
			else if (f.FieldType == typeof(GameObject))
			{
				f.SetValue(c, new GameObject(f.Name));
			}
			else if (f.FieldType == typeof(Transform))
			{
				f.SetValue(c, new GameObject(f.Name).transform);
			}
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
			{
				f.SetValue(c, new GameObject(f.Name).AddComponent(f.FieldType));
			}
		}
		return c;
	}

	public static T Child<T>(Transform parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}
}

// What an NGUI button's OnClick reaches in the scene.
public class ClickCounter : MonoBehaviour
{
	public int clicks;

	void OnClick()
	{
		clicks++;
	}
}
