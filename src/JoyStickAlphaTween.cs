/*
 * Fades an EasyJoystick's area and touch colors in or out over fadeDuration seconds of unscaled
 * time, so the fade also runs while the game is paused. fade sets the direction and Update
 * advances it; a finished fade-out disables the joystick, and a fade-in enables it before
 * starting.
 */
using UnityEngine;

public class JoyStickAlphaTween : MonoBehaviour 
{
	
	EasyJoystick joystick;
	
	// Animation
	/// <summary>
    /// The duration of the fade animation.
    /// </summary>
	public float fadeDuration = 1f;
	
	// Fade in or fade out
	private bool fadeOut = true;
	private bool fadeAnimation;
	
	private float fadeValue;
	private float currentTime;
	private float fromValue;
	private float toValue = 1.0f;
	
	void Awake()
	{
		joystick = GetComponent<EasyJoystick>();
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(fadeAnimation)
		{
			fadeValue = Mathf.Lerp(fromValue, toValue, currentTime);
			
			joystick.areaColor.a = fadeValue;
			joystick.touchColor.a = fadeValue;

			// currentTime runs from 0 to 1; with fadeDuration 1 at 60 fps it gains about 0.0167
			// per frame, so the fade takes about 60 frames.
			currentTime += Time.unscaledDeltaTime / fadeDuration;
			
			if(currentTime >= 1.0f)
			{
				fadeAnimation = false;	
				
				if(fadeOut)
				{
					joystick.enabled = false;
				}
				else
				{
					joystick.areaColor.a = 1.0f;
					joystick.touchColor.a = 1.0f;
				}
			}
		}
	}
	
	public void fade(bool fadeOut)
	{
		// A request for the current direction is ignored; since fadeOut starts true, a first
		// fade(true) does nothing.
		if(this.fadeOut == fadeOut)
		{
			return;
		}
		
		currentTime = 0.0f;
		fadeAnimation = true;
		this.fadeOut = fadeOut;
		
		if(fadeOut)
		{
			fromValue = 1.0f;
			toValue = 0.0f;
		}
		else
		{
			joystick.enabled = true;
			fromValue = 0.0f;
			toValue = 1.0f;
		}
	}
	
	
}
