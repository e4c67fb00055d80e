using UnityEngine;

/// <summary>
/// One character of the customization scene: its number in MainCharacters, its grips and its animations.
/// </summary>
public class CharacterCustomizationInitializer : MonoBehaviour
{
	public int characterNumber;

	public CharacterStats getStats()
	{
		return GetComponentInChildren<CharacterStats>();
	}

	public InteractionAnimationManager getInteractionAnimationManager()
	{
		return GetComponentInChildren<InteractionAnimationManager>();
	}
}
