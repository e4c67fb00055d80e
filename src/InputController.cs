using UnityEngine;

/// <summary>
/// Where the touch and controller bindings send the player's input: moves, turns, jumps and
/// attacks go to the MovementController, the buttons to the gameflow.
/// </summary>
public class InputController : MonoBehaviour
{
	public GameflowController gameflowController;

	public void move(Vector2 direction)
	{
		gameflowController.moveController.move(direction);
	}

	public void endMove(Vector2 direction)
	{
		gameflowController.moveController.endMove(direction);
	}

	public void processSwipe(Vector2 delta)
	{
		gameflowController.moveController.turn(delta);
	}

	public void endSwipeWithValue(Vector2 delta)
	{
		gameflowController.moveController.turn(delta);
	}

	public void jump()
	{
		gameflowController.moveController.jump();
	}

	public void attack1()
	{
		gameflowController.moveController.attack();
	}

	public void interactionPressed()
	{
		gameflowController.toggleInteraction();
	}

	public void openDoors()
	{
		gameflowController.openDoors();
	}
}
