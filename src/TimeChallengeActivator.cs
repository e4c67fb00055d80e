using UnityEngine;

/// <summary>
/// The spot in a level where the player starts a time challenge: entering it offers the challenge,
/// leaving it takes the offer back. Off while a challenge runs.
/// </summary>
public class TimeChallengeActivator : MonoBehaviour
{
	private GameflowController gameflowController;

	public void activate(GameflowController gameflow)
	{
		gameflowController = gameflow;
		gameObject.SetActive(true);
	}

	public void desactivate()
	{
		gameObject.SetActive(false);
	}

	void OnTriggerEnter(Collider col)
	{
		if (gameflowController != null && col.CompareTag("Player"))
		{
			gameflowController.timeChallengeActivatorEntered();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (gameflowController != null && col.CompareTag("Player"))
		{
			gameflowController.timeChallengeActivatorLeft();
		}
	}
}
