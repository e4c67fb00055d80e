using UnityEngine;

/// <summary>
/// The game's shared helpers: its logging and the by-name calls that inspector-wired receivers get.
/// </summary>
public static class StaticHelpers
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	/// <summary>
	/// Calls method on every component of receiver, with sender as its argument where the method takes one.
	/// </summary>
	public static void SendCustomMessage(GameObject receiver, string method, GameObject sender)
	{
		receiver.SendMessage(method, sender);
	}
}
