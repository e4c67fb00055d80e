using UnityEngine;

/// <summary>
/// The first launch's tutorial: its steps are tips shown in turn while the game waits; after the
/// last one the game starts. Instance is null in a scene without a tutorial, and once it is
/// disabled or done, so that the gameflow then starts the game itself.
/// </summary>
public class TutorialSingleton : MonoBehaviour
{
	private static TutorialSingleton instance;

	public string[] steps = new string[0];

	private GameflowController gameflowController;
	private int step = -1;

	public static TutorialSingleton Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(TutorialSingleton)) as TutorialSingleton;
			}
			return instance;
		}
	}

	public void setGameFlowController(GameflowController gameflow)
	{
		gameflowController = gameflow;
	}

	public void disableTutorial()
	{
		Destroy(gameObject);
	}

	public void nextState()
	{
		step++;
		if (step < steps.Length)
		{
			gameflowController.guiController.showTip(false, true, Localization.Get(steps[step]), 0f, stepDone);
			return;
		}
		PrefsKeysMain.setFirstLaunch(false);
		Time.timeScale = 1f;
		Destroy(gameObject);
		gameflowController.invokeGameStart(0f);
	}

	private void stepDone(params object[] args)
	{
		nextState();
	}
}
