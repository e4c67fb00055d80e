/*
 * Polls the first joystick every frame and turns its raw state into calls on a
 * WirelessControllerInputBindings. Six raw axes are read into axisInput, and every KeyCode is
 * scanned to find a button that went down this frame and one that is held. Each of these is mapped
 * by a switch to a Down or Pressed call. The stick pairs are compared to dead-zone thresholds and
 * the d-pad axes to zero, and a moving flag for each input chooses between start, continue and
 * stop calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WirelessControllerInputReceiver : MonoBehaviour
{
	/// <summary>
	/// Each holds the name of the last KeyCode, in enum order, that went down or is held this
	/// frame, or null when there is none.
	/// </summary>
	string currentButton;
	string pressedButton;

	private bool leftStickMoving = false;
	private bool rightStickMoving = false;
	private bool dPadMoving = false;

	public WirelessControllerInputBindings inputBindings;
	
	/// <summary>
	/// Update uses indexes 0-1 as the left stick, 2-3 as the right stick and 4-5 as the d-pad.
	/// </summary>
	float[] axisInput = new float[6];
	
	private static Dictionary<string,int> ordButtonMapping;

	private static Dictionary<string,int> psMapping;
	
	public bool showDebugGUI;
	/// <summary>
	/// A stick counts as centered only when both of its axes are within plus or minus the
	/// threshold; left x 0.03 and y -0.04 are both inside 0.05, so the stick counts as released.
	/// </summary>
	public float leftStickDisableThreshold = 0.05f;
	public float rightStickDisableThreshold = 0.1f;
	
	void Start()
	{
		for(int i = 0; i < axisInput.Length; i++)
				axisInput[i] = 0;
	}
	
	void Update()
	{
		axisInput[0] = Input.GetAxisRaw("Axis 1");
		axisInput[1] = Input.GetAxisRaw("Axis 2");
		axisInput[2] = Input.GetAxisRaw("Axis 3");
		axisInput[3] = Input.GetAxisRaw("Axis 4");
		axisInput[4] = Input.GetAxisRaw("Axis 5");
		axisInput[5] = Input.GetAxisRaw("Axis 6");
		
		currentButton = null;
		pressedButton = null;
				
		// When several keys change in one frame, only the last in enum order is kept, so two
		// buttons pressed in the same frame raise one call. If that last key is not a
		// Joystick1Button name, no call is made.
		Array vals = System.Enum.GetValues(typeof(KeyCode));
		for(int i=0; i<vals.Length; i++)
		{
			if (Input.GetKeyDown((KeyCode)vals.GetValue(i)))
			{
				 currentButton = vals.GetValue(i).ToString();
			}
			
			if (Input.GetKey((KeyCode)vals.GetValue(i)))
			{
				 pressedButton = vals.GetValue(i).ToString();
			}
		}
		
		// Buttons 0 to 3 map to Button4, Button3, Button1 and Button2; buttons 4 and 5 and buttons
		// 10 and 11 both go to LB and RB; buttons 12 to 15 repeat the face buttons.
		switch(currentButton)
		{
			case "Joystick1Button0": 
				inputBindings.Button4Down();
				break;
			case "Joystick1Button1":
				inputBindings.Button3Down();
				break;
			case "Joystick1Button2":
				inputBindings.Button1Down();
				break;
			case "Joystick1Button3":
				inputBindings.Button2Down();
				break;
			case "Joystick1Button4":
				inputBindings.ButtonLBDown();
				break;
			case "Joystick1Button5":
				inputBindings.ButtonRBDown();
				break;		
			
			case "Joystick1Button6":
				inputBindings.ButtonADown();
				break;
			case "Joystick1Button7":
				inputBindings.ButtonBDown();
				break;
			case "Joystick1Button8":
				inputBindings.ButtonLTDown();
				break;
			case "Joystick1Button9":
				inputBindings.ButtonRTDown();
				break;
			case "Joystick1Button10":
				inputBindings.ButtonLBDown();
				break;
			case "Joystick1Button11":
				inputBindings.ButtonRBDown();
				break;
			
			//	safegaurd
			
			case "Joystick1Button12":
				inputBindings.Button2Down();
				break;
			case "Joystick1Button13":
				inputBindings.Button3Down();
				break;
			case "Joystick1Button14":
				inputBindings.Button4Down();
				break;
			case "Joystick1Button15":
				inputBindings.Button1Down();
				break;
			default:
				break;
		}
		
		// Raised on every frame while the button is held, including the frame where the Down call
		// was made.
		switch(pressedButton)
		{
			
		case "Joystick1Button0":
			inputBindings.Button4Pressed();
			break;
		case "Joystick1Button1":
			inputBindings.Button3Pressed();
			break;
		case "Joystick1Button2":
			inputBindings.Button1Pressed();
			break;
		case "Joystick1Button3":
			inputBindings.Button2Pressed();
			break;
		case "Joystick1Button4":
			inputBindings.ButtonLBPressed();
			break;
		case "Joystick1Button5":
			inputBindings.ButtonRBPressed();
			break;		
		
		case "Joystick1Button6":
			inputBindings.ButtonAPressed();
			break;
		case "Joystick1Button7":
			inputBindings.ButtonBPressed();
			break;
		case "Joystick1Button8":
			inputBindings.ButtonLTPressed();
			break;
		case "Joystick1Button9":
			inputBindings.ButtonRTPressed();
			break;
		case "Joystick1Button10":
			inputBindings.ButtonLBPressed();
			break;
		case "Joystick1Button11":
			inputBindings.ButtonRBPressed();
			break;
		
		//	safegaurd
		
		case "Joystick1Button12":
			inputBindings.Button2Pressed();
			break;
		case "Joystick1Button13":
			inputBindings.Button3Pressed();
			break;
		case "Joystick1Button14":
			inputBindings.Button4Pressed();
			break;
		case "Joystick1Button15":
			inputBindings.Button1Pressed();
			break;
		default:
			break;
		}
		
		// The first frame outside the dead zone sends LeftStickMoveStart and later frames send
		// LeftStickMove. The frame the stick falls back inside sends LeftStickStop once, with that
		// frame's small values.
		if(axisInput[0]> leftStickDisableThreshold || axisInput[0] < -leftStickDisableThreshold || axisInput[1] > leftStickDisableThreshold || axisInput[1] < -leftStickDisableThreshold)
		{
			if(leftStickMoving == true)
			{
				inputBindings.LeftStickMove(new Vector2(axisInput[0], axisInput[1]));
			}
			else
			{
				inputBindings.LeftStickMoveStart(new Vector2(axisInput[0], axisInput[1]));
			}
			leftStickMoving = true;
			
		}
		else
		{
			if(leftStickMoving)
			{
				inputBindings.LeftStickStop(new Vector2(axisInput[0], axisInput[1]));
				leftStickMoving = false;

				// The next Update overwrites these, so zeroing them only changes what the debug
				// GUI shows in between.
				axisInput[0] = 0;
				axisInput[1] = 0;

			}
		}
		
		// Same start, move and stop sequence as the left stick, but with its own larger default
		// threshold of 0.1.
		if(axisInput[2] > rightStickDisableThreshold || axisInput[2] < -rightStickDisableThreshold || axisInput[3] > rightStickDisableThreshold || axisInput[3] < -rightStickDisableThreshold)
		{
			if(rightStickMoving == true)
			{
				inputBindings.RightStickMove(new Vector2(axisInput[2], axisInput[3]));
			}
			else
			{
				inputBindings.RightStickMoveStart(new Vector2(axisInput[2], axisInput[3]));
			}
			rightStickMoving = true;
		}
		else
		{
			if(rightStickMoving)
			{
				inputBindings.RightStickStop(new Vector2(axisInput[2], axisInput[3]));
				rightStickMoving = false;

				axisInput[2] = 0;
				axisInput[3] = 0;
			}
		}
				
		// The d-pad has no dead zone: any non-zero value counts, and DpadArrowDown is sent once
		// per press before repeated DpadArrowPressed calls.
		if(axisInput[4] != 0 || axisInput[5] != 0)
		{			
			if(dPadMoving)
			{
				inputBindings.DpadArrowPressed(new Vector2(axisInput[4], axisInput[5]));
			}
			else
			{
				inputBindings.DpadArrowDown(new Vector2(axisInput[4], axisInput[5]));
			}
			
			dPadMoving = true;
		}
		else
		{
			if(dPadMoving)
			{
				inputBindings.DPadReturn(new Vector2(axisInput[4], axisInput[5]));
				dPadMoving = false;
			}
		}
	}
	
	void OnGUI()
	{
		if(showDebugGUI)
		{
			GUI.TextArea(new Rect(0,0,250,40), "Pressed Button : " + pressedButton);
			GUI.TextArea(new Rect(0,50,250,40), "Axis 1 : " + axisInput[0]);
			GUI.TextArea(new Rect(0,100,250,40), "Axis 2 : " + axisInput[1]);
			GUI.TextArea(new Rect(0,150,250,40), "Axis 3 : " + axisInput[2]);
			GUI.TextArea(new Rect(0,200,250,40), "Axis 4 : " + axisInput[3]);
			GUI.TextArea(new Rect(0,250,250,40), "Axis 5 : " + axisInput[4]);
			GUI.TextArea(new Rect(0,300,250,40), "Axis 6 : " + axisInput[5]);
		}
	}
}
