/*
 * Tests the EasyTouch path into gameplay. Scene builds a TouchInputReceiver bound to the
 * InputController from J29's Gameplay, and touch raises a start, a move, an end, a tap and a
 * double tap for one finger. A touch must turn the player, make it jump and attack, and joystick
 * start and end must switch movement on and off. Touches in reserved, joystick, GUI or virtual
 * areas must do nothing. With swipes on, only finger 0 may turn the player.
 */
using UnityEngine;
using Xunit;

public class J30_TouchInput
{
	/// <summary>
	/// Kept static so a test can add reserved areas to the EasyTouch instance that Scene created.
	/// </summary>
	static EasyTouch easyTouch;

	static GameObject Scene(bool swipes)
	{
		easyTouch = new GameObject("EasyTouch").AddComponent<EasyTouch>();
		// The receiver is created inactive so its fields are set before it wakes, and it is
		// activated afterwards.
		TouchInputReceiver receiver = MenusScene.Asleep<TouchInputReceiver>("TouchInput");
		receiver.touchBindings.inputController = J29_GameControllerInput.Gameplay();
		receiver.swipeEnabled = swipes;
		receiver.swipeWithFirstFingerOnly = true;
		receiver.gameObject.SetActive(true);
		return receiver.touchBindings.inputController.gameflowController.moveController.playerObject;
	}

	static Gesture gesture(float x, float y, float startX, float startY, int finger)
	{
		Gesture g = new Gesture();
		g.position = new Vector2(x, y);
		g.startPosition = new Vector2(startX, startY);
		g.fingerIndex = finger;
		return g;
	}

	// A drag from (x, y) 128 px (a tenth of the screen) to the right, then a tap and a double tap there.
	static void touch(string kind, float x, float y, int finger)
	{
		EasyTouch.Raise("On_" + kind + "Start", gesture(x, y, x, y, finger));
		EasyTouch.Raise(kind == "Touch" ? "On_TouchDown" : "On_Swipe", gesture(x + 128, y, x, y, finger));
		EasyTouch.Raise(kind == "Touch" ? "On_TouchUp" : "On_SwipeEnd", gesture(x + 128, y, x, y, finger));
		EasyTouch.Raise("On_SimpleTap", gesture(x, y, x, y, finger));
		EasyTouch.Raise("On_DoubleTap", gesture(x, y, x, y, finger));
	}

	[Fact]
	public void J30_TouchesAndJoystickReachThePlayer()
	{
		Engine.Reset();
		GameObject player = Scene(false);
		GameObject receiver = GameObject.Find("TouchInput");

		touch("Touch", 1000, 500, 0);
		// After the drag and taps the player has turned 20 degrees, is moving upward and is
		// playing the attack clip.
		Assert.Equal(20f, player.transform.eulerAngles.y, 2);
		Assert.True(player.rigidbody.velocity.y > 0f);
		Assert.True(player.animation.IsPlaying("attack"));

		MovingJoystick stick = new MovingJoystick();
		stick.joystickAxis = new Vector2(0, 1);
		receiver.SendMessage("On_JoystickMoveStart", stick);
		Assert.True(MoveState.Instance.isMoving);
		receiver.SendMessage("On_JoystickMoveEnd", stick);
		Assert.False(MoveState.Instance.isMoving);
	}

	[Theory]
	[InlineData("area")]
	[InlineData("joystick")]
	[InlineData("gui")]
	[InlineData("virtual")]
	public void J30_TouchesInReservedAreasAreIgnored(string area)
	{
		Engine.Reset();
		GameObject player = Scene(false);
		float x = 1000, y = 500;
		if (area == "area")
		{
			// The "area", "gui" and "virtual" cases each add a rectangle to a different reserved
			// list; "joystick" adds none and moves the touch to (100, 100) instead.
			easyTouch.reservedAreas.Add(new Rect(900, 400, 200, 200));
		}
		else if (area == "joystick")
		{
			x = y = 100;
		}
		else if (area == "gui")
		{
			easyTouch.reservedGuiAreas.Add(new Rect(900, 120, 200, 200));
		}
		else
		{
			easyTouch.reservedVirtualAreas.Add(new Rect(720, 100, 160, 160));
		}

		touch("Touch", x, y, 0);

		// Whatever the area, the player keeps zero yaw, gains no upward velocity and doesn't
		// attack.
		Assert.Equal(0f, player.transform.eulerAngles.y, 2);
		Assert.Equal(0f, player.rigidbody.velocity.y, 2);
		Assert.False(player.animation.IsPlaying("attack"));
	}

	[Theory]
	[InlineData(0, 20f)]
	[InlineData(1, 0f)]
	public void J30_SwipesFollowTheFirstFingerOnly(int finger, float turned)
	{
		Engine.Reset();
		GameObject player = Scene(true);

		// Scene sets swipeWithFirstFingerOnly, so finger 1's swipe leaves the yaw at 0 while
		// finger 0's turns it 20 degrees.
		touch("Swipe", 1000, 500, finger);

		Assert.Equal(turned, player.transform.eulerAngles.y, 2);
	}
}
