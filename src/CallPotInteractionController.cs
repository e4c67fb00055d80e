/*
 * Forwards bottle hit and crash sound requests to a PotInteractionController, passing this
 * object's position so the sound plays where it sits.
 */
using UnityEngine;

public class CallPotInteractionController : MonoBehaviour 
{
	public PotInteractionController potInteractionController;
	
	private Transform _transform;
	
	void Awake()
	{
		_transform = GetComponent<Transform>();
	}
	
	public void playSoundHitBottle()
	{
		potInteractionController.playSoundHitBottled(_transform.position);
	}
	
	public void playSoundCrashBottle()
	{
		potInteractionController.playSoundCrashBottle(_transform.position);
	}
}
