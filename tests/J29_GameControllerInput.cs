/*
 * Tests the wireless controller bindings. For each screen it builds a receiver with a binding set,
 * sets keys and axes on Input, steps a frame and counts UIButton clicks through a ClickCounter.
 * The main-menu tests check that the stick moves the highlight between singleplayer and
 * multiplayer, and that confirm prefers a visible, enabled and active forward button. The
 * customisation test checks the arrows and the cat button. The gameplay test drives movement,
 * turning, jump, attack and the back button through the InputController that Gameplay builds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J29_GameControllerInput
{
	// The gameplay input path: InputController -> GameflowController's MovementController -> the player.
	internal static InputController Gameplay()
	{
		// Adding GameflowController to an inactive object keeps its Awake from running; the test
		// needs only its moveController reference.
		GameObject asleep = new GameObject("Gameflow");
		asleep.SetActive(false);
		GameflowController gameflow = asleep.AddComponent<GameflowController>();
		MovementController move = new GameObject("Move").AddComponent<MovementController>();
		move.turnSpeed = 100;
		move.speed = 1;
		move.jumpForce = 10;
		GameObject player = new GameObject("Player");
		player.AddComponent<Rigidbody>();
		AnimationClip attack = new AnimationClip();
		// A one-second clip under the name the AnimationManager lists, so an attack has a clip to
		// play.
		attack.length = 1;
		player.AddComponent<Animation>().AddClip(attack, "attack");
		player.AddComponent<AnimationManager>().attackAnimations = new string[] { "attack" };
		move.setPlayerObject(player);
		gameflow.moveController = move;
		InputController input = new GameObject("Input").AddComponent<InputController>();
		input.gameflowController = gameflow;
		return input;
	}

	static T Receiver<T>() where T : WirelessControllerInputBindings
	{
		T bindings = MenusScene.Add<T>("Bindings");
		MenusScene.Add<WirelessControllerInputReceiver>("Receiver").inputBindings = bindings;
		return bindings;
	}

	/// <summary>
	/// Holds a key for one 0.02 s frame, so the binding sees a single press.
	/// </summary>
	static void press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step(0.02f);
		Input.SetKey(key, false);
	}

	/// <summary>
	/// The first call attaches a counter and returns 0, and later calls read it, so each test calls
	/// this once before any input to start counting.
	/// </summary>
	static int clicks(UIButton button)
	{
		ClickCounter counter = button.GetComponent<ClickCounter>();
		return counter == null ? button.gameObject.AddComponent<ClickCounter>().clicks : counter.clicks;
	}

	[Fact]
	public void J29_MainMenuStickChoosesButtonToPress()
	{
		Engine.Reset();
		WirelessControllerMainMenuBindings menu = Receiver<WirelessControllerMainMenuBindings>();
		menu.singleplayerTween.to = Color.red;
		menu.multiplayerTween.to = Color.red;
		clicks(menu.singleplayerButton);
		clicks(menu.multiplayerButton);
		Engine.Step(0.02f);

		press(KeyCode.Joystick1Button0);
		Assert.Equal(1, clicks(menu.singleplayerButton));
		// One frame of Axis 1 at -1 and a release move the highlight to multiplayer, as the tween
		// colours show, so the next confirm clicks multiplayer and not singleplayer.
		Input.SetAxisRaw("Axis 1", -1f);
		Engine.Step(0.02f);
		Input.SetAxisRaw("Axis 1", 0f);
		Engine.Step(0.02f);
		Assert.Equal(Color.white, menu.multiplayerTween.from);
		Assert.Equal(Color.red, menu.singleplayerTween.from);
		press(KeyCode.Joystick1Button0);

		Assert.Equal(1, clicks(menu.multiplayerButton));
		Assert.Equal(1, clicks(menu.singleplayerButton));
	}

	[Theory]
	[InlineData("usable", true)]
	[InlineData("faded", false)]
	[InlineData("disabled", false)]
	[InlineData("inactive", false)]
	public void J29_ConfirmPressesOnlyAUsableForwardButton(string state, bool forwarded)
	{
		Engine.Reset();
		WirelessControllerMainMenuBindings menu = Receiver<WirelessControllerMainMenuBindings>();
		UIButton ok = MenusScene.Child<UIButton>(MenusScene.Add<UISprite>("Popup").transform, "Ok");
		menu.forwardButtons = new List<UIButton> { ok };
		clicks(ok);
		clicks(menu.singleplayerButton);
		// Each state removes one condition: the parent's alpha goes to 0, the button is disabled,
		// or its object is inactive. Only "usable" keeps all three and gets the press; otherwise
		// confirm falls through to singleplayer.
		ok.transform.parent.GetComponent<UISprite>().alpha = state == "faded" ? 0f : 1f;
		ok.isEnabled = state != "disabled";
		ok.gameObject.SetActive(state != "inactive");
		Engine.Step(0.02f);

		press(KeyCode.Joystick1Button0);

		Assert.Equal(forwarded ? 1 : 0, clicks(ok));
		Assert.Equal(forwarded ? 0 : 1, clicks(menu.singleplayerButton));
	}

	[Fact]
	public void J29_CustomisationArrowsAndCatButton()
	{
		Engine.Reset();
		WirelessControllerCatCustomizationBindings cat = Receiver<WirelessControllerCatCustomizationBindings>();
		cat.characterCustomization = MenusScene.Asleep<CharacterCustomization>("CharacterCustomization");
		MenusScene.Fill(cat.characterCustomization.customizationGUI).wouldYouLikeToBuyPopup.SetActive(false);
		clicks(cat.leftArrow);
		clicks(cat.rightArrow);
		Engine.Step(0.02f);

		// One pulse of Axis 5 at -1 clicks the left arrow once, and the confirm that follows opens
		// the would-you-like-to-buy popup, which was hidden at setup.
		Input.SetAxisRaw("Axis 5", -1f);
		Engine.Step(0.02f);
		Input.SetAxisRaw("Axis 5", 0f);
		Engine.Step(0.02f);
		press(KeyCode.Joystick1Button0);

		Assert.Equal(1, clicks(cat.leftArrow));
		Assert.Equal(0, clicks(cat.rightArrow));
		Assert.True(cat.characterCustomization.customizationGUI.wouldYouLikeToBuyPopup.activeSelf);
	}

	[Fact]
	public void J29_GameplaySticksAndButtonsDriveThePlayer()
	{
		Engine.Reset();
		WirelessControllerGameplayInputBindings game = Receiver<WirelessControllerGameplayInputBindings>();
		game.inputController = Gameplay();
		GameObject player = game.inputController.gameflowController.moveController.playerObject;
		UIButton pause = MenusScene.Add<UIButton>("Pause");
		game.backButtons = new List<UIButton> { pause };
		clicks(pause);
		Engine.Step(0.02f);

		Input.SetAxisRaw("Axis 2", 1f);
		// One second of Axis 2 at 1 with speed 1 sets the moving state and carries the player past
		// 0.5 on z; releasing the axis clears the moving state.
		Engine.Run(1f, 0.1f);
		Assert.True(MoveState.Instance.isMoving);
		Assert.True(player.transform.position.z > 0.5f);
		Input.SetAxisRaw("Axis 2", 0f);
		Engine.Step(0.02f);
		Assert.False(MoveState.Instance.isMoving);

		// Two frames of Axis 3 at 0.5 with turnSpeed 100 leave a yaw of 50 degrees, checked to two
		// decimals.
		Input.SetAxisRaw("Axis 3", 0.5f);
		Engine.Step(0.02f);
		Engine.Step(0.02f);
		Input.SetAxisRaw("Axis 3", 0f);
		Engine.Step(0.02f);
		Assert.Equal(50f, player.transform.eulerAngles.y, 2);

		// Buttons 0, 1 and 3 give the jump, the attack and a click on the back button, in that
		// order.
		press(KeyCode.Joystick1Button0);
		Assert.True(player.rigidbody.velocity.y > 0f);
		press(KeyCode.Joystick1Button1);
		Assert.True(player.animation.IsPlaying("attack"));
		press(KeyCode.Joystick1Button3);
		Assert.Equal(1, clicks(pause));
	}
}
