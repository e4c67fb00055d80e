// Stands in for EasyTouch's EasyJoystick: the on-screen joystick with its area and touch colours.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public Color areaColor = Color.white;
	public Color touchColor = Color.white;
}
