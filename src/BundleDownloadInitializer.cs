/*
 * Declares a component whose Awake handler is empty, so attaching it has no effect.
 */
using UnityEngine;

public class BundleDownloadInitializer : MonoBehaviour {

	void Awake(){
	}

}
