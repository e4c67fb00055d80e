/*
 * Maps controller input to gameplay actions on an InputController. The left stick moves, the right
 * stick acts as a swipe and button 3 attacks. Button 1 interacts or opens a door. Button 4 jumps
 * unless a usable forward button takes the press.
 */
using UnityEngine;

public class WirelessControllerGameplayInputBindings : WirelessControllerSimpleMenuBindings
{	
	public InputController inputController;
	
	public override void Button1Down()
	{
		// An active interaction takes priority over a door; when neither exists, the press does
		// nothing.
		if(InteractionController.Instance.activeInteraction != null)
		{
			inputController.interactionPressed();	
			return;
		}

		if(inputController.gameflowController.doorController.activeDoor != null)
		{
			inputController.openDoors();	
			return;
		}

	}
	/// <summary>
	/// Only calls the base version, so this button behaves as in the parent menu bindings.
	/// </summary>
	public override void Button2Down()
	{
		base.Button2Down();
	}
	
	public override void Button3Down()
	{
		inputController.attack1();
	}
	
	public override void Button4Down()
	{
		if(forwardButtons == null)
			return;

		// A visible, enabled forward button consumes the press, so no jump happens while such a
		// menu button is shown.
		for(int i = 0; i < forwardButtons.Count; i++)
		{
			if(forwardButtons[i] != null && forwardButtons[i].gameObject.activeInHierarchy && IsButtonVisible(forwardButtons[i].gameObject) && IsButtonEnabled(forwardButtons[i]))
			{
				forwardButtons[i].SendMessage("OnClick");
				return;
			}
		}
		
		inputController.jump();
	}
	
	public override void LeftStickMove(Vector2 moveDirection)
	{	
		inputController.move(moveDirection);
	}
	
	public override void RightStickMove(Vector2 moveDirection)
	{	
		inputController.processSwipe(moveDirection);
	}
	
	public override void LeftStickStop(Vector2 direction)
	{
		inputController.endMove(direction);
	}
	
	public override void RightStickStop(Vector2 direction)
	{
		inputController.endSwipeWithValue(direction);
	}
}
