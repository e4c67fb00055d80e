using UnityEngine;

/// <summary>
/// A sound that goes with an animation: one of its clips, at its volume and pitch.
/// </summary>
[System.Serializable]
public class AnimationSoundSerialized
{
	public AudioClip[] clips = new AudioClip[0];
	public float volume = 1f;
	public float pitch = 1f;
}
