using UnityEngine;

/// <summary>
/// Plays a character's focus animations (the roar of the customization screen) and brings it back to idle.
/// </summary>
public class InteractionAnimationManager : MonoBehaviour
{
	public string idleAnimation;
	public string[] focusAnimations;

	public void playFocusAnimation(int index)
	{
		GetComponent<Animation>().CrossFade(focusAnimations[index]);
	}

	public void backToIdle()
	{
		GetComponent<Animation>().CrossFade(idleAnimation);
	}
}
