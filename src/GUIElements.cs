/*
 * Serializable bundle of HUD references (joystick fader, per-area panel animations, label and
 * popup controllers, loading tween) that Unity shows and saves as one field of another component;
 * it holds no logic.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIElements
{
	public JoyStickAlphaTween joyStick;
	
	public PanelAnimationInfo[] ControllsAnimations;
    public PanelAnimationInfo[] ResourceAnimation;
    public PanelAnimationInfo[] TimerAnimation;
    public PanelAnimationInfo[] PointsAnimation;
	public PanelAnimationInfo[] PauseAnimation;
	public PanelAnimationInfo InteractionAnimation;
	public PanelAnimationInfo DoorInteractionAnimation;
	public PanelAnimationInfo InappPanelAnimation;
    public UISprite InteractionSprite;
	
	public LabelController labelController;
	public PopupController popupController;
	
	public TweenAlpha loadingAnimationTween;

	public GUIElements()
	{
	}
}
