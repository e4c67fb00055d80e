/*
 * Plays a randomly picked clip from an AnimationSoundSerialized, either through SoundManager's
 * capped playback at a position or on an AudioSource. Every public method goes through pickClip,
 * so a null sound, a null clip array or an empty one plays nothing and raises no error. The
 * AudioSource paths set clip, volume, pitch and loop on the source before calling Play.
 */
using UnityEngine;

/// <summary>
/// Plays an AnimationSoundSerialized: one of its clips, picked at random, once at a position or
/// on an AudioSource, or looped on an AudioSource or object (until SoundManager.StopSFXObject).
/// </summary>
public static class CharacterSounds
{
	private static AudioClip pickClip(AnimationSoundSerialized sound)
	{
		if (sound == null || sound.clips == null || sound.clips.Length == 0)
		{
			return null;
		}
		// Random.Range with ints excludes its upper bound, so three clips give an index of 0, 1 or
		// 2.
		return sound.clips[Random.Range(0, sound.clips.Length)];
	}

	public static void playCustomSound(AnimationSoundSerialized sound, Vector3 position)
	{
		AudioClip clip = pickClip(sound);
		if (clip != null)
		{
			SoundManager.PlayCappedSFX(clip, GAMESounds.CAPPED_ID, sound.volume * SoundManager.Instance.volumeSFX, sound.pitch * SoundManager.Instance.pitchSFX, position);
		}
	}

	public static void playCustomSound(AnimationSoundSerialized sound, AudioSource source)
	{
		play(sound, source, false);
	}

	public static void playCustomSoundLoop(AnimationSoundSerialized sound, AudioSource source)
	{
		play(sound, source, true);
	}

	public static void playCustomSoundLoop(AnimationSoundSerialized sound, GameObject target)
	{
		// An AudioSource already on the target is reused, so repeated loop calls replace its clip
		// rather than stacking sources.
		AudioSource source = target.GetComponent<AudioSource>();
		if (source == null)
		{
			source = target.AddComponent<AudioSource>();
		}
		play(sound, source, true);
	}

	/// <summary>
	/// Only sound is checked for null here, not source.
	/// </summary>
	private static void play(AnimationSoundSerialized sound, AudioSource source, bool loop)
	{
		AudioClip clip = pickClip(sound);
		if (clip == null)
		{
			return;
		}
		source.clip = clip;
		// The sound's volume is scaled by the global effects volume: 0.5 with volumeSFX 0.8 gives
		// 0.4.
		source.volume = sound.volume * SoundManager.Instance.volumeSFX;
		source.pitch = sound.pitch * SoundManager.Instance.pitchSFX;
		source.loop = loop;
		source.Play();
	}
}
