using UnityEngine;

/// <summary>
/// The flow of a multiplayer level. On an error the player is told why and leaves the room.
/// </summary>
public class MultiplayerGameflowController : MonoBehaviour
{
	public ConnectionDialog connectionDialog;

	public void quitWithError(string error)
	{
		StaticHelpers.Log("Quitting the room with error: " + error);

		if (connectionDialog == null)
			connectionDialog = Object.FindObjectOfType<ConnectionDialog>();
		connectionDialog.Show(error);

		PhotonNetwork.LeaveRoom();
	}
}
