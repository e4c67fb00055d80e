using UnityEngine;

/// <summary>
/// The state of the level being played: pause, cinematic, time challenge. Kept across scene loads.
/// </summary>
public class GameState : MonoBehaviour
{
	public static bool MultiplayerMode = false;
	public static bool TutorialFromMultiplayer = false;

	public bool initializedScene;
	public bool cinematicAcive;
	public bool pausedGame;
	public bool timeChallenge;
	public bool timeChallengeStarting;
	public bool timeChallengeFinished;

	private static GameState instance;

	public static GameState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<GameState>();
				if (instance == null)
				{
					instance = new GameObject("GameState").AddComponent<GameState>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// Called when a level starts: nothing is initialized or paused yet, and the time challenge is on when the level was opened with it.
	/// </summary>
	public void StartState(bool isTimeChallenge)
	{
		initializedScene = false;
		cinematicAcive = false;
		pausedGame = false;
		timeChallenge = isTimeChallenge;
		timeChallengeStarting = false;
		timeChallengeFinished = false;
	}
}
