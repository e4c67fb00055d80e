using UnityEngine;

/// <summary>
/// The grips of a character's model where the customization screen hangs the items it shows.
/// </summary>
public class CharacterStats : MonoBehaviour
{
	public Transform hatGrip;
	public Transform collarGrip;
	public Transform glassesGrip;
	public Transform shoesFrontLeft;
	public Transform shoesFrontRight;
	public Transform shoesBackLeft;
	public Transform shoesBackRight;
}
