using UnityEngine;

/// <summary>
/// How the player's character moves now. Kept across scene loads.
/// </summary>
public class MoveState : MonoBehaviour
{
	public enum moveState {Walk, Climb};

	public moveState currentMoveState = moveState.Walk;
	public bool isGrounded = true;
	public bool isMoving;

	private static MoveState instance;

	public static MoveState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<MoveState>();
				if (instance == null)
				{
					instance = new GameObject("MoveState").AddComponent<MoveState>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
