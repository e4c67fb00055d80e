/*
 * On reset, moves the object to a fixed position and, if it has a Rigidbody, applies the
 * kinematic, gravity and constraint settings from the fields.
 */
using UnityEngine;

public class MoveObjectAndSetOnReset : MonoBehaviour, ResetObjectInterface {

    public bool useGravityOnReset = false;

	public Vector3 moveToPosition = new Vector3(1000, 1000, 1000);
	
	public bool kinematicOnReset = true;

	/// <summary>
	/// The default freezes every position and rotation axis, so the body stays where reset puts it.
	/// </summary>
	public RigidbodyConstraints rigidbodyConstraints = RigidbodyConstraints.FreezePositionX | 
														RigidbodyConstraints.FreezePositionY | 
														RigidbodyConstraints.FreezePositionZ | 
														RigidbodyConstraints.FreezeRotationX | 
														RigidbodyConstraints.FreezeRotationY |
														RigidbodyConstraints.FreezeRotationZ;

    
    private Transform _transform;
    private Rigidbody _rigidbody;
    
    void Awake()
    {
        // reset relies on these cached references, so it needs Awake to have run first.
        _transform = GetComponent<Transform>();
        _rigidbody = GetComponent<Rigidbody>();
    }

	public void reset()
	{
   		_transform.position = moveToPosition;
        if (_rigidbody != null)
        {
            _rigidbody.isKinematic = kinematicOnReset;
            _rigidbody.useGravity = useGravityOnReset;
            _rigidbody.constraints = rigidbodyConstraints;
        }
	}
}
