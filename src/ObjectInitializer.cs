using UnityEngine;

/// <summary>
/// Sets the level's scene up: every resettable object back to its start, the player handed to
/// the gameflow.
/// </summary>
public class ObjectInitializer : MonoBehaviour
{
	public GameObject player;

	public void initializeScene(GameflowController gameflow)
	{
		MonoBehaviour[] behaviours = FindObjectsOfType<MonoBehaviour>();
		for (int i = 0; i < behaviours.Length; i++)
		{
			ResetObjectInterface resettable = behaviours[i] as ResetObjectInterface;
			if (resettable != null)
			{
				resettable.reset();
			}
		}
		gameflow.setPlayerObject(player);
	}
}
