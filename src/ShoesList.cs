using UnityEngine;

/// <summary>
/// The four shoes of one pair in the customization scene, each hung on its own paw.
/// </summary>
public class ShoesList : MonoBehaviour
{
	public Transform frontLeft;
	public Transform frontRight;
	public Transform backLeft;
	public Transform backRight;
}
