using UnityEngine;

/// <summary>
/// The game's shared sounds, and the id under which Sound Manager caps the game's effects.
/// </summary>
public static class GAMESounds
{
	public static string CAPPED_ID = "GAMESounds";
	public static AudioClip goldSound;
}
