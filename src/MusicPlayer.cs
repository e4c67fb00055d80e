using UnityEngine;

/// <summary>
/// The level's music, on this object's AudioSource at the music volume of the settings.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	public void playMusic()
	{
		audio.volume = PrefsKeysMain.getMusicVolume();
		audio.loop = true;
		audio.Play();
	}

	public void stopMusic()
	{
		audio.Stop();
	}
}
