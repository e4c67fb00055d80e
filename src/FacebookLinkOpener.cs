/*
 * Tries to open the page in the native app through a custom URL scheme. If the app is not left
 * within a second, it opens the web address instead. openFacebook starts the coroutine, and
 * OnApplicationPause marks the app as left, which stops the fallback.
 */
using UnityEngine;
using System.Collections;

public class FacebookLinkOpener : MonoBehaviour {
    private bool clicked = false;
    private bool leftApp = false;

    private float timeLastClicked = 0;
    private float maxTime = 2;

    IEnumerator OpenFacebookPage () {
        clicked = true;

        Application.OpenURL("fb://page/000000000000000");

        yield return new WaitForSeconds (1.0f);

        if (leftApp) {
            leftApp = false;
        } else {
            clicked = false;
            // Opens the web page only if less than maxTime (2) seconds of real time have passed
            // since the click.
            if (Time.realtimeSinceStartup - timeLastClicked < maxTime) {
                Application.OpenURL(GlobalURLs.FACEBOOK_PAGE);            
            }
        }
    }

    public void OnApplicationPause (bool pause) {
        leftApp = true;
        clicked = false;
    }
	
	public void openFacebook () {
        AnalyticsController.reportFacebookClicked("MainMenu");
        leftApp = false;
        if (!clicked) {
            timeLastClicked = Time.realtimeSinceStartup;
            StartCoroutine ("OpenFacebookPage");
        }
	}
}
