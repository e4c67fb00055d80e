/*
 * Finds or creates one persistent GCController object on first access and passes leaderboard
 * scores through to GPGameServices.
 */
using UnityEngine;

public class GCController : MonoBehaviour {
	
	private static GCController instance;
	

	public static GCController Instance{ 
		get { 
			if (instance == null){
				var goF = GameObject.Find("GCController");
				if(goF!=null){
					var controller = goF.GetComponent<GCController>();
					if (controller != null){
						instance = controller;
					}else{
					instance = goF.AddComponent<GCController>();
					}
				}else{
					goF = new GameObject("GCController");
					instance = goF.AddComponent<GCController>();
				}
				// Keeps the found or new object alive across scene loads, so the cached static
				// instance stays valid.
				DontDestroyOnLoad(goF);
			}
			return instance;
		}
	}
	
	public void reportScore (string leaderboardID,int score){
		GPGameServices.Instance.submitScore(leaderboardID,score);
	}
}
