/*
 * Maps controller input on the cat customization screen. A horizontal stick move or d-pad press
 * clicks the left or right arrow button. Button 4 clicks the first usable forward button, or, when
 * none qualifies, tells CharacterCustomization that the cat model was pressed.
 */
using UnityEngine;

public class WirelessControllerCatCustomizationBindings : WirelessControllerSimpleMenuBindings
{
	public CharacterCustomization characterCustomization;
	public UIButton leftArrow;
	public UIButton rightArrow;
	
	// Use this for initialization
	void Start ()
	{
	 	// Falls back to the first CharacterCustomization in the scene when none is assigned.
	 	if(characterCustomization == null)
		{
			characterCustomization = GameObject.FindObjectOfType<CharacterCustomization>(); 
		}
	}
	
	public override void LeftStickMoveStart(Vector2 direction)
	{
		// A purely vertical direction, with x of 0, clicks neither arrow.
		if(direction.x < 0)
			UseLeftArrow();
		else if(direction.x > 0)
			UseRightArrow();
	}

	public override void DpadArrowDown(Vector2 direction)
	{
		if(direction.x < 0)
			UseLeftArrow();
		else if(direction.x > 0)
			UseRightArrow();
	}
	
	public override void Button4Down()
	{	
		if(forwardButtons == null)
			return;

		for(int i = 0; i < forwardButtons.Count; i++)
		{
			// Only the first button that passes every check is clicked, and the cat model press is
			// then skipped.
			if(forwardButtons[i] != null && forwardButtons[i].gameObject.activeInHierarchy && IsButtonVisible(forwardButtons[i].gameObject) && IsButtonEnabled(forwardButtons[i]))
			{
				forwardButtons[i].SendMessage("OnClick");
				return;
			}
		}
		if(characterCustomization != null)
			characterCustomization.CatModelPressed();
	}

	void UseLeftArrow()
	{
		// Arrows hidden in the hierarchy are ignored, so pressing past the end of a list does
		// nothing.
		if(leftArrow != null && leftArrow.gameObject.activeInHierarchy)
			leftArrow.SendMessage("OnClick");
	}
	void UseRightArrow()
	{
		if(rightArrow != null && rightArrow.gameObject.activeInHierarchy)
			rightArrow.SendMessage("OnClick");
	}
}
