using UnityEngine;

/// <summary>
/// Hands the touches that TouchInputReceiver lets through to the gameplay InputController, as the
/// controller bindings do: the joystick moves, a drag turns the view like the right stick (its offset
/// from where it began, as a part of the screen), a tap attacks and a double tap jumps.
/// </summary>
public class TouchBindings : MonoBehaviour
{
	public InputController inputController;

	public void joystickMoveStart(MovingJoystick move)
	{
		inputController.move(move.joystickAxis);
	}

	public void joystickMoveStay(MovingJoystick move)
	{
		inputController.move(move.joystickAxis);
	}

	public void joystickMoveEnd(MovingJoystick move)
	{
		inputController.endMove(move.joystickAxis);
	}

	// A drag is measured from its start position, so its start has nothing to hand on yet.
	public void touchDown(Gesture gesture)
	{
	}

	public void touchStay(Gesture gesture)
	{
		inputController.processSwipe(dragOffset(gesture));
	}

	public void touchUp(Gesture gesture)
	{
		inputController.endSwipeWithValue(dragOffset(gesture));
	}

	public void swipeDown(Gesture gesture)
	{
	}

	public void swipeStay(Gesture gesture)
	{
		inputController.processSwipe(dragOffset(gesture));
	}

	public void swipeUp(Gesture gesture)
	{
		inputController.endSwipeWithValue(dragOffset(gesture));
	}

	public void singleTap(Gesture gesture)
	{
		inputController.attack1();
	}

	public void doubleTap(Gesture gesture)
	{
		inputController.jump();
	}

	private Vector2 dragOffset(Gesture gesture)
	{
		return new Vector2((gesture.position.x - gesture.startPosition.x) / Screen.width, (gesture.position.y - gesture.startPosition.y) / Screen.height);
	}
}
