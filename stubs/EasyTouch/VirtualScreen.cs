// Stands in for EasyTouch's VirtualScreen: maps a rect on the virtual screen to the real screen.
using UnityEngine;

public static class VirtualScreen
{
	public static float width = 1024f;
	public static float height = 768f;

	public static Rect GetRealRect(Rect rect)
	{
		float xRatio = Screen.width / width;
		float yRatio = Screen.height / height;
		return new Rect(rect.x * xRatio, rect.y * yRatio, rect.width * xRatio, rect.height * yRatio);
	}
}
