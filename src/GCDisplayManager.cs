/*
 * Shows a two-second loading bar when InfoFeedback exists, then asks GPGameServices to display
 * leaderboards.
 */
using UnityEngine;

public class GCDisplayManager : MonoBehaviour {

	public void showLeaderboards(){
		if(InfoFeedback.Instance!=null){
			InfoFeedback.Instance.showLoadingBar(2f);
		}
		GPGameServices.Instance.displayLeaderboards();
	}

	private void showGCAuthenticationErrorMessage(){
	}
}
