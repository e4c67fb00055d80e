using UnityEngine;

/// <summary>
/// This is an empty behaviour, so attaching it has no effect.
/// </summary>
public class GameCharacterControls : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
