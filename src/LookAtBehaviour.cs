/*
 * Turns this object to face Target each frame while one is set.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour {

    public Transform Target;
	
	void Start () {
		
	}
	
	void Update () {
	    if(Target != null)
        transform.LookAt(Target);
	}


}
