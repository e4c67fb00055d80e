// Stands in for the Game Center plug-in's GameCenterManager: on this Android build sign-in finishes failed on the next frame.
using System;
using UnityEngine;

public class GameCenterManager : MonoBehaviour
{
	public static event Action<ISN_Result> OnAuthFinished;

	public static void init()
	{
		new GameObject("GameCenterManager").AddComponent<GameCenterManager>();
	}

	void Start()
	{
		if (OnAuthFinished != null) OnAuthFinished(new ISN_Result(false));
	}

	// For Engine.Reset: no subscriber is left from an earlier run.
	internal static void Reset()
	{
		OnAuthFinished = null;
	}
}
