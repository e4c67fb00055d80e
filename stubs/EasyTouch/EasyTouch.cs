// Stands in for EasyTouch: the gesture events, which the host raises through Raise, and the reserved screen areas.
using System.Collections.Generic;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public delegate void GestureHandler(Gesture gesture);

	public static event GestureHandler On_TouchStart;
	public static event GestureHandler On_TouchDown;
	public static event GestureHandler On_TouchUp;
	public static event GestureHandler On_SimpleTap;
	public static event GestureHandler On_DoubleTap;
	public static event GestureHandler On_SwipeStart;
	public static event GestureHandler On_Swipe;
	public static event GestureHandler On_SwipeEnd;

	public List<Rect> reservedAreas = new List<Rect>();
	public List<Rect> reservedGuiAreas = new List<Rect>();
	public List<Rect> reservedVirtualAreas = new List<Rect>();

	// Raises the named event ("On_TouchStart", "On_Swipe", ...) with the gesture.
	public static void Raise(string eventName, Gesture gesture)
	{
		GestureHandler handler = null;
		switch (eventName)
		{
			case "On_TouchStart": handler = On_TouchStart; break;
			case "On_TouchDown": handler = On_TouchDown; break;
			case "On_TouchUp": handler = On_TouchUp; break;
			case "On_SimpleTap": handler = On_SimpleTap; break;
			case "On_DoubleTap": handler = On_DoubleTap; break;
			case "On_SwipeStart": handler = On_SwipeStart; break;
			case "On_Swipe": handler = On_Swipe; break;
			case "On_SwipeEnd": handler = On_SwipeEnd; break;
		}
		if (handler != null) handler(gesture);
	}

	// For Engine.Reset: no subscriber is left from an earlier run.
	internal static void Reset()
	{
		On_TouchStart = On_TouchDown = On_TouchUp = On_SimpleTap = On_DoubleTap = On_SwipeStart = On_Swipe = On_SwipeEnd = null;
	}
}
