/*
 * Switches a rigidbody's kinematic and gravity flags once, on the first qualifying collision after
 * the scene is initialized. A hit from a layer in instantPointsMask qualifies at any speed. One
 * from conditionalPointsMask qualifies only above minVelocityToConditionalPoints relative speed.
 * reset makes the body kinematic and gravity-free again and rearms the switch.
 */
using UnityEngine;

public class SetRigidbodyOnCollision : MonoBehaviour, ResetObjectInterface {

	#region Public
	public float      minVelocityToConditionalPoints  = 3f;
	public LayerMask  instantPointsMask        = new LayerMask();
	public LayerMask  conditionalPointsMask    = new LayerMask();
	#endregion

	#region Protected

	/// <summary>
	/// Squared threshold, so the check can use sqrMagnitude without a square root; 3 becomes 9.
	/// </summary>
	protected float minVeloSqr;

	#endregion

	#region ShakableExtras

	public bool    isKinematicAfterCollision      = false;
	public bool    useGravityAfterCollision       = false;
	public Rigidbody objectRigidbodyToChange    = null;

	/// <summary>
	/// Set by the first applied change and blocks later ones until reset.
	/// </summary>
	protected bool doneChanges = false;

	#endregion ShakableExtras

	#region Unity Methods

	// Use this for initialization
	void Start () {
		minVeloSqr = (minVelocityToConditionalPoints * minVelocityToConditionalPoints);
		// Defaults to this object's own rigidbody; with none, collisions are ignored.
		if(objectRigidbodyToChange == null && rigidbody != null) {
			objectRigidbodyToChange = rigidbody;
		}
	}
	
	void OnCollisionEnter(Collision col) {
		if(objectRigidbodyToChange == null) { return; }

		if(GameState.Instance.initializedScene) {
			float veloSqr = col.relativeVelocity.sqrMagnitude;

			if(!doneChanges) {
				int layer = col.gameObject.layer;
				// Tests the other object's layer bit: layer 8 gives 256, which is nonzero only if
				// the mask includes layer 8.
				if((1 << layer & instantPointsMask.value) != 0) {
						doneChanges = true;
						objectRigidbodyToChange.isKinematic = isKinematicAfterCollision;
						objectRigidbodyToChange.useGravity = useGravityAfterCollision;
				} else if((1 << layer & conditionalPointsMask.value) != 0 && veloSqr > minVeloSqr) {
						doneChanges = true;
						objectRigidbodyToChange.isKinematic = isKinematicAfterCollision;
						objectRigidbodyToChange.useGravity = useGravityAfterCollision;
				}
			}
		}
	}
	#endregion Unity Methods

	#region Extended Helper Methods

	/// <summary>
	/// Lets a subclass that hides OnCollisionEnter still run this base logic.
	/// </summary>
	protected void baseOnCollisionEnter(Collision col) {
		OnCollisionEnter(col);
	}

	#endregion Extended Helper Methods

	#region StandardEvents

	public void reset () {
		doneChanges = false;
		
		if(objectRigidbodyToChange != null) {
			objectRigidbodyToChange.useGravity = false;
			objectRigidbodyToChange.isKinematic = true;
		}
	}

	#endregion StandardEvents
}
