// Stands in for UnityEngine.Input (with setters for the host), KeyCode, GUI and GUILayout (text kept for the host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
		Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
		Joystick1Button15
	}

	public static class Input
	{
		static Dictionary<KeyCode, int> keysDown = new Dictionary<KeyCode, int>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static int touches;

		// Host: presses (down) or releases a key; it counts as pressed down in the next frame.
		public static void SetKey(KeyCode key, bool down)
		{
			if (!down)
			{
				keysDown.Remove(key);
			}
			else if (!keysDown.ContainsKey(key))
			{
				keysDown[key] = Time.frameCount + 1;
			}
		}

		public static void SetAxisRaw(string axis, float value)
		{
			axes[axis] = value;
		}

		public static void SetTouchCount(int count)
		{
			touches = count;
		}

		public static bool GetKey(KeyCode key)
		{
			return keysDown.ContainsKey(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			int frame;
			return keysDown.TryGetValue(key, out frame) && frame == Time.frameCount;
		}

		public static float GetAxisRaw(string axis)
		{
			float v;
			return axes.TryGetValue(axis, out v) ? v : 0;
		}

		public static int touchCount
		{
			get { return touches; }
		}

		internal static void Reset()
		{
			keysDown.Clear();
			axes.Clear();
			touches = 0;
		}
	}

	public static class GUI
	{
		// The text drawn in the last frame's OnGUI.
		public static List<string> text = new List<string>();

		public static string TextArea(Rect position, string value)
		{
			text.Add(value);
			return value;
		}
	}

	public static class GUILayout
	{
		public static string TextArea(string value)
		{
			GUI.text.Add(value);
			return value;
		}

		public static void Space(float pixels)
		{
		}
	}
}
