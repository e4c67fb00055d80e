/*
 * Calls postTWScreenShot with fixed text on the first touch; the post flag keeps it from
 * repeating.
 */
using UnityEngine;
public class SocialExample : MonoBehaviour {
	
	private bool post;
	public UILabel console;
	
    private void Start () {
		post = false;
    }
	
	// Update is called once per frame
	private void Update () {
		if(!post && Input.touchCount>0) {
			post=true;
			SocialControllerPro.Instance.postTWScreenShot("www.itunes.com","Game Name","The best fun available on mobile");
		}
	}
}
