/*
 * Keeps Game Center sign-in state in a lazily created singleton that persists across scenes.
 * StartState must run to initialise GameCenterManager and subscribe OnAuthFinished, which then
 * sets GCAuthed or GCAuthedFailed. removeSefl destroys the manager object and this singleton.
 */
using UnityEngine;

public class GCState : MonoBehaviour {

	private static GCState instance;
	public bool GCAuthed = false;
	public bool GCAuthedFailed = false;
	public bool listenersAdded = false;

	public void StartState(){
		// The flag prevents repeated calls from initialising again or subscribing the handler
		// twice.
		if(!listenersAdded){
			GameCenterManager.init();
			GameCenterManager.OnAuthFinished +=OnAuthFinished;
			listenersAdded = true;
		}
	}

	public static GCState Instance{ 
		get { 
			if (instance == null){
				var goF = new GameObject("GCState");
				instance = goF.AddComponent<GCState>();
				DontDestroyOnLoad(goF);
				instance.listenersAdded = false;
			}
			return instance;
		}
	}


	public void removeSefl(){
		var go = GameObject.Find("GameCenterManager");
		if(go!=null){
			Destroy(go);
			GameCenterManager.OnAuthFinished -=OnAuthFinished;
		}
		// Clearing the static field lets the next Instance access build a fresh object.
		instance = null;
		Destroy(gameObject);
	}

	// called when game center auth finishes
	void OnAuthFinished (ISN_Result res) {
		if(res.IsSucceeded) {
			GCAuthed = true;
		} else {
			GCAuthed = false;
			GCAuthedFailed = true;
		}
	}

	public void OnApplicationQuit(){
		instance = null;
	}
}
