/*
 * Makes this object's Rigidbody physics-driven at start, but only when the scene is in night mode.
 */
using UnityEngine;

public class DisableKinematic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(GameModeController.Instance.isNightMode())
			disableKinematic();
	}

	public void disableKinematic(){
		var rb = GetComponent<Rigidbody>();
		if(rb != null)
			rb.isKinematic = false;
	}
}
