// Stands in for EasyTouch's Gesture: one finger's touch, where it started and where it is.
using UnityEngine;

public class Gesture
{
	public int fingerIndex;
	public Vector2 startPosition;
	public Vector2 position;
}
