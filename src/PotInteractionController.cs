using UnityEngine;

/// <summary>
/// The sounds of a pot or bottle that is hit or breaks.
/// </summary>
public class PotInteractionController : MonoBehaviour
{
	public AnimationSoundSerialized hitBottleSound;
	public AnimationSoundSerialized crashBottleSound;

	public void playSoundHitBottled(Vector3 position)
	{
		CharacterSounds.playCustomSound(hitBottleSound, position);
	}

	public void playSoundCrashBottle(Vector3 position)
	{
		CharacterSounds.playCustomSound(crashBottleSound, position);
	}
}
