/*
 * Extends the one-time collision switch. On a hit that passes the same layer and speed tests, it
 * can move the object under newParent and sends each configured receiver its method with this game
 * object. It then runs the base rigidbody change.
 */
using UnityEngine;

public class SetRigidbodyOnCollisionExtended : SetRigidbodyOnCollision {

	public bool  changeParent = false;
	public Transform  newParent = null;
	//receiver
	public ComboReceiverData[] callObjects;

	void OnCollisionEnter(Collision col) {
		if(objectRigidbodyToChange == null) { return; }
		
		if(GameState.Instance.initializedScene && !doneChanges) {
			float veloSqr = col.relativeVelocity.sqrMagnitude;

			int layer = col.gameObject.layer;
			if((1 << layer & instantPointsMask.value) != 0) {
				if(changeParent) {
					transform.parent = newParent;
				}
				callAllObjects();
			} else if((1 << layer & conditionalPointsMask.value) != 0 && veloSqr > minVeloSqr) {
				if(changeParent) {
					transform.parent = newParent;
				}
				callAllObjects();
			}
			
			// The base repeats the layer and speed checks, applies the rigidbody change and sets
			// doneChanges.
			baseOnCollisionEnter(col);
		}
	}

	private void callAllObjects() {
		if(callObjects.Length > 0) {
			for(int i=0; i<callObjects.Length; i++) {
				// Skips entries with no receiver or an empty method name.
				if(callObjects[i].receiver != null && callObjects[i].method != null && callObjects[i].method != string.Empty) {
						StaticHelpers.SendCustomMessage(callObjects[i].receiver, callObjects[i].method, transform.gameObject);
				}
			}
		}
	}

	public void forceChangeParentToRoot() {
		transform.parent = null;
	}
}
