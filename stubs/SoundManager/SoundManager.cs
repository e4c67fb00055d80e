// Stands in for Sound Manager Pro's SoundManager: keeps what is playing and the pitch, plays nothing.
using System.Collections.Generic;
using UnityEngine;

public enum SoundDuckingSetting
{
	DoNotDuck
}

public class SoundManager : MonoBehaviour
{
	public delegate void SongCallBack();

	public float volumeSFX = 1f;
	public float pitchSFX = 1f;
	public float pitch = 1f;
	public bool musicPlaying = true;
	public List<string> playingSFX = new List<string>();

	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Object.FindObjectOfType<SoundManager>();
				if (instance == null)
				{
					instance = new GameObject("SoundManager").AddComponent<SoundManager>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public static void PlaySFX(string clipName, bool looping, float delay, float volume, float pitch, Vector3 location, SongCallBack runOnEndFunction, SoundDuckingSetting duckingSetting, float duckVolume, float duckPitch)
	{
		Instance.playingSFX.Add(clipName);
	}

	public static void PlayCappedSFX(AudioClip clip, string cappedID, float volume, float pitch, Vector3 location = new Vector3())
	{
		if (clip != null) Instance.playingSFX.Add(clip.name);
	}

	public static void StopSFXObject(GameObject go)
	{
		AudioSource source = go.GetComponent<AudioSource>();
		if (source != null) source.Stop();
	}

	public static void SetPitch(float pitch)
	{
		Instance.pitch = pitch;
	}

	/// <summary>
	/// The volume is ignored here, while the real SoundManager sets the music volume with it.
	/// </summary>
	public static void SetVolumeMusic(float volume)
	{
	}

	public static void StopMusic()
	{
		Instance.musicPlaying = false;
	}
}
