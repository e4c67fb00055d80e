using UnityEngine;

/// <summary>
/// The interaction the player stands at (or the level's start cinematic): its button, and its
/// sequence played until it ends. The end of the start cinematic starts the game.
/// </summary>
public class InteractionController : MonoBehaviour
{
	private static InteractionController instance;

	public GameflowController gameflowController;
	public Interaction activeInteraction;
	public bool InteractionActive;
	public GameObject player;

	public static InteractionController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(InteractionController)) as InteractionController;
				if (instance == null)
				{
					instance = new GameObject("InteractionController").AddComponent<InteractionController>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public bool InteractionButtonVisible
	{
		get
		{
			return activeInteraction != null && !InteractionActive;
		}
	}

	/// <summary>
	/// Kept across scene loads: each level starts with no interaction and finds its own gameflow.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		activeInteraction = null;
		InteractionActive = false;
	}

	private GameflowController gameflow()
	{
		if (gameflowController == null)
		{
			gameflowController = FindObjectOfType(typeof(GameflowController)) as GameflowController;
		}
		return gameflowController;
	}

	public void setPlayer(GameObject playerObject)
	{
		player = playerObject;
	}

	public void setActiveInteraction(Interaction interaction)
	{
		if (InteractionActive)
		{
			return;
		}
		activeInteraction = interaction;
		gameflow().guiController.elements.InteractionAnimation.Animate(InteractionButtonVisible, false);
	}

	public void startActiveInteraction()
	{
		if (activeInteraction == null)
		{
			return;
		}
		InteractionActive = true;
		gameflow().guiController.elements.InteractionAnimation.Animate(false, false);
		if (activeInteraction.sequence != null)
		{
			activeInteraction.sequence.Play();
		}
	}

	public void stopActiveInteraction()
	{
		if (!InteractionActive)
		{
			return;
		}
		InteractionActive = false;
		bool startCinematic = activeInteraction.type == PrefsKeys.InteractionType.StartCinematic;
		activeInteraction = null;
		if (startCinematic)
		{
			GameState.Instance.cinematicAcive = false;
			gameflow().invokeGameStart(0f);
		}
	}

	void Update()
	{
		if (InteractionActive && activeInteraction != null && activeInteraction.sequence != null && !activeInteraction.sequence.IsPlaying)
		{
			stopActiveInteraction();
		}
	}
}
