/*
 * Plays the clap, hit or bark clip on request. Each plays through the assigned or attached
 * AudioSource when there is one, otherwise at the object's position. An unset clip makes the call
 * do nothing.
 */
using UnityEngine;


public class NPCAnimationSound : MonoBehaviour {
	
	public AnimationSoundSerialized	clapSound;
	public AnimationSoundSerialized	hitSound;
	public AnimationSoundSerialized barkSound;
	public AudioSource audioSource_;
	
	private Transform transform_;
	// Use this for initialization
	void Start () {
		transform_ = transform;
		if(audioSource_ == null)
		{
			// Falls back to the object's own AudioSource; if that is null too, playback uses the
			// position cached in transform_.
			audioSource_ = audio;
		}
	}
	
	public void playClapSound()
	{
		if(clapSound == null) return;
		if(audioSource_ != null)
		{
			CharacterSounds.playCustomSound(clapSound,audioSource_);
		}else
		{
			CharacterSounds.playCustomSound(clapSound,transform_.position);
		}
	}
	
	public void playHitSound()
	{
		if(hitSound == null)return;
		if(audioSource_ != null)
		{
			CharacterSounds.playCustomSound(hitSound,audioSource_);
		}else
		{
			CharacterSounds.playCustomSound(hitSound,transform_.position);
		}
	}

    public void playBarkSound() {
        // Unlike the other two sounds, bark also stays silent while this component is disabled.
        if (barkSound == null || !enabled) return;
        if (audioSource_ != null) {
            CharacterSounds.playCustomSound(barkSound, audioSource_);
        } else {
            CharacterSounds.playCustomSound(barkSound, transform_.position);
        }
    }
}
