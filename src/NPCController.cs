using UnityEngine;

/// <summary>
/// Hands the player to the level's NPCs.
/// </summary>
public class NPCController : MonoBehaviour
{
	public NPC_AI[] npcs = new NPC_AI[0];

	public void setPlayerObject(Transform player)
	{
		for (int i = 0; i < npcs.Length; i++)
		{
			npcs[i].player = player;
		}
	}
}
