// Stands in for EasyTouch's MovingJoystick: a joystick move with its axis.
using UnityEngine;

public class MovingJoystick
{
	public Vector2 joystickAxis;
}
