/// <summary>
/// What a popup's "yes"/"ok" calls back; args are those the popup was given.
/// </summary>
public static class PopupCallbackManager
{
	public delegate void popupCallbackMethod(params object[] args);

	/// <summary>args: the GameflowController.</summary>
	public static void startTimeChallenge(params object[] args)
	{
		((GameflowController)args[0]).startTimeChallengeCount();
	}

	/// <summary>args: the GameflowController.</summary>
	public static void abortTimeChallenge(params object[] args)
	{
		((GameflowController)args[0]).actualExitToMenu();
	}

	/// <summary>args: the GameflowController.</summary>
	public static void doorAbortTimeChallenge(params object[] args)
	{
		((GameflowController)args[0]).openDoorLevel();
	}

	/// <summary>args: the level to open and the GameflowController.</summary>
	public static void openLevelWithTimeChallenge(params object[] args)
	{
		((GameflowController)args[1]).openLevel((LevelParams)args[0], true);
	}

	public static void ratemeYesClicked(params object[] args)
	{
		RaterController.raterYesClicked();
	}
}
