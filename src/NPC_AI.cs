using UnityEngine;

/// <summary>
/// An NPC that stands idle or follows the player.
/// </summary>
public class NPC_AI : MonoBehaviour
{
	public enum AiState { Idle, Follow };

	public AiState state = AiState.Idle;
	public Transform player;
	public float speed;

	public void changeState(AiState newState)
	{
		state = newState;
	}

	void Update()
	{
		if (state == AiState.Follow && player != null)
		{
			transform.LookAt(player);
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
