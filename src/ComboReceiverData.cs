using UnityEngine;

/// <summary>
/// An object and the method that it is sent when a combo happens.
/// </summary>
[System.Serializable]
public class ComboReceiverData
{
	public GameObject receiver;
	public string method;
}
