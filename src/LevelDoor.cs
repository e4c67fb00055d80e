using UnityEngine;

/// <summary>
/// A door in a level that leads to another level; the player at it gets the door's button.
/// </summary>
public class LevelDoor : MonoBehaviour
{
	public LevelParams levelToOpen;
	public DoorController doorController;

	void OnTriggerEnter(Collider col)
	{
		if (enabled && col.CompareTag("Player"))
		{
			doorController.doorEntered(this);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.CompareTag("Player"))
		{
			doorController.doorLeft(this);
		}
	}
}
