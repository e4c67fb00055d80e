/*
 * Lets the controller choose between the singleplayer and multiplayer buttons of the main menu. A
 * horizontal stick move or d-pad press picks one, and HighlightActiveButton adjusts the two color
 * tweens to mark it. Button 4 clicks the chosen button unless a usable forward button takes the
 * press first.
 */
using UnityEngine;

public class WirelessControllerMainMenuBindings : WirelessControllerSimpleMenuBindings
{
	public UIButton singleplayerButton;
	public UIButton multiplayerButton;
	public TweenColor singleplayerTween;
	public TweenColor multiplayerTween;
	
	private UIButton activeButton;
	private Color tweenFromColor;
	
	// Use this for initialization
	void Start ()
	{
		activeButton = singleplayerButton;
		// Saves the singleplayer tween's starting color; the highlight gives this color to
		// whichever button is active.
		tweenFromColor = singleplayerTween.from;
	}
	
	public override void LeftStickMoveStart(Vector2 direction)
	{
		// Left selects multiplayer; anything else, including an x of 0, selects singleplayer.
		if(direction.x < 0)
			activeButton = multiplayerButton;
		else
			activeButton = singleplayerButton;
		
		HighlightActiveButton();
	}

	public override void DpadArrowDown(Vector2 direction)
	{
		if(direction.x < 0)
			activeButton = multiplayerButton;
		else
			activeButton = singleplayerButton;

		HighlightActiveButton();
	}
	
	public override void Button4Down()
	{	
		if(forwardButtons != null)
		{
			for(int i = 0; i < forwardButtons.Count; i++)
			{
				if(forwardButtons[i] != null && forwardButtons[i].gameObject.activeInHierarchy && IsButtonVisible(forwardButtons[i].gameObject) && IsButtonEnabled(forwardButtons[i]))
				{
					forwardButtons[i].SendMessage("OnClick");
					return;
				}
			}
		}
		
		// Relies on Start having set activeButton to the singleplayer button.
		activeButton.SendMessage("OnClick");

	}
	
	void HighlightActiveButton()
	{
		// The tween of the button that is not chosen gets its from color set equal to its to
		// color, so it shows no color change, while the chosen button's tween starts from the
		// saved color.
		if(activeButton == singleplayerButton)
		{
			singleplayerTween.from = tweenFromColor;
			multiplayerTween.from = multiplayerTween.to;
		}
		else
		{
			multiplayerTween.from = tweenFromColor;
			singleplayerTween.from = singleplayerTween.to;
		}
	}
}
