using UnityEngine;

/// <summary>
/// The level GUI's buttons that go back to the game.
/// </summary>
public class GuiBindings : MonoBehaviour
{
	public GameflowController gameflowController;

	public void resumePressed()
	{
		gameflowController.resumeGame();
	}
}
