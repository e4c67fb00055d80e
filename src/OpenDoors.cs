/*
 * Plays every listed door animation forward from its start to open, or backward from its end to
 * close, and plays the matching sound at this object's position when one is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenDoors : MonoBehaviour
{
	public List<Animation> animations;
	public AnimationSoundSerialized soundOpen;
	public AnimationSoundSerialized soundClose;

	public void open()
	{			
		if(animations != null)
		{
			string animName = string.Empty;
			foreach(Animation anim in animations)
			{		
				animName = anim.clip.name;
				// Speed has to be set back to 1 because close leaves it at -1.
				anim[animName].speed = 1;
				anim[animName].time = 0;
				anim.Play();
			}
		}

		if(soundOpen != null)
		{
			CharacterSounds.playCustomSound(soundOpen,transform.position);
		}

	}
	
	public void close()
	{
		if(animations != null)
		{
			float length = 0;
			string animName = string.Empty;
			foreach(Animation anim in animations)
			{		
				length = anim.clip.length;
				animName = anim.clip.name;
				// A speed of -1 with time near the clip's end plays the same clip in reverse, so
				// closing needs no separate clip.
				anim[animName].speed = -1;
				anim[animName].time = length - 0.01f;
				anim.Play();
			}
		}
		
		if(soundClose != null)
		{
			CharacterSounds.playCustomSound(soundClose, transform.position);
		}
	}
}
