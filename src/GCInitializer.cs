/*
 * Declares a component whose Start runs no code.
 */
using UnityEngine;

public class GCInitializer : MonoBehaviour {

	void Start () {
	}
}
