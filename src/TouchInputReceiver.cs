/*
 * Receives EasyTouch gesture events and forwards them to a TouchBindings object, dropping touches
 * that start in reserved screen regions. Touch and swipe starts that pass the filter are stored in
 * a list. Later stay and up events are forwarded only when a stored gesture has the same start
 * position, and up or end events remove it. The enable flags decide which event groups are
 * subscribed in OnEnable and which are removed again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchInputReceiver : MonoBehaviour {

	#region Variables
	EasyTouch easyTouch;
	List<Gesture> gestures ;
	public bool swipeWithFirstFingerOnly;
	public TouchBindings touchBindings;
	/// <summary>
	/// When false, start and tap events skip the reserved-area test entirely.
	/// </summary>
	public bool checkReservedAreas = true;
	public bool simpleTouchEnabled = true;
	public bool singleTapEnabled = true;
	public bool doubleTapEnabled = true;
	public bool swipeEnabled = false;
	
	
	/// <summary>
	/// When true, a bottom-left rectangle sized by the two limit fractions also counts as reserved.
	/// </summary>
	public bool isSwipeAroundJoystickLimited = true;
	float horizontalLimitPixels;
	float verticalLimitPixels;
	/// <summary>
	/// These are fractions of screen width and height, turned into pixels once in Awake; on a
	/// 1920x1080 screen, 0.36 and 0.54 give a 691.2 by 583.2 pixel rectangle.
	/// </summary>
	public float horizontalSwipeLimit = 0.36f;
	public float verticalSwipeLimit = 0.54f;
	
	#endregion
	
	#region MonoBehavior methods

	void OnEnable(){
		SubscribeEvents();
	}

	void OnDisable(){
		UnsubscribeEvents();
	}
	
	void OnDestroy(){
		UnsubscribeEvents();
	}

	/// <summary>
	/// Uses the flags as they are now, so they must keep their OnEnable values for the removals to
	/// match the additions; removing a handler twice, after OnDisable and again in OnDestroy, does
	/// nothing.
	/// </summary>
	void UnsubscribeEvents(){
		if(swipeEnabled){
			EasyTouch.On_SwipeStart-= On_SwipeStart;
			EasyTouch.On_Swipe -= On_Swipe;
			EasyTouch.On_SwipeEnd -= On_SwipeEnd;
		
		}
		
		if(simpleTouchEnabled){
			EasyTouch.On_TouchStart-= On_TouchStart;
			EasyTouch.On_TouchDown -= On_TouchDown;
			EasyTouch.On_TouchUp -= On_TouchUp;
		}
		
		if(singleTapEnabled){
			EasyTouch.On_SimpleTap-= On_SimpleTap;
		}
		
		if(doubleTapEnabled){
			EasyTouch.On_DoubleTap -= On_DoubleTap;
		
		}
	}
	
	void SubscribeEvents()
	{
		if (swipeEnabled) {
			EasyTouch.On_SwipeStart += On_SwipeStart;
			EasyTouch.On_Swipe += On_Swipe;
			EasyTouch.On_SwipeEnd += On_SwipeEnd;
		}
		
		if (simpleTouchEnabled) {
			EasyTouch.On_TouchStart += On_TouchStart;
			EasyTouch.On_TouchDown += On_TouchDown;
			EasyTouch.On_TouchUp += On_TouchUp;
		}
		
		if (singleTapEnabled) {
			EasyTouch.On_SimpleTap += On_SimpleTap;
		}
		
		if (doubleTapEnabled) {
			EasyTouch.On_DoubleTap += On_DoubleTap;
		}
	}

	/// <summary>
	/// The pixel limits are computed only once, so a later screen size change does not update them;
	/// an object named EasyTouch must exist because IsTouchReservedArea reads its area lists.
	/// </summary>
	void Awake () {
		verticalLimitPixels = Screen.height*verticalSwipeLimit;	
		horizontalLimitPixels = Screen.width*horizontalSwipeLimit;
		easyTouch = GameObject.Find("EasyTouch").GetComponent<EasyTouch>();

		gestures = new List<Gesture>() ;
	}



	#endregion
	#region Touch handlers 

	void On_TouchStart(Gesture gesture){
		// Only starts are area-filtered; a gesture that is never stored has all its later stay and
		// up events dropped.
		if(checkReservedAreas && IsTouchReservedArea(gesture.position))return ;
		
		gestures.Add(gesture) ;
		
		touchBindings.touchDown(gesture);
	}
		
	void On_TouchDown(Gesture gesture) {
		if(ifGestureExists(gesture)){
			touchBindings.touchStay(gesture);
		}
	}
	
	void On_TouchUp(Gesture gesture){	
		if(ifGestureExists(gesture)){
			touchBindings.touchUp(gesture);
			gestures.Remove(gesture);
		}
	}
	
	void On_SimpleTap(Gesture gesture){
		if(checkReservedAreas && IsTouchReservedArea( gesture.position ))return ;

		touchBindings.singleTap(gesture);
	}
	void On_DoubleTap(Gesture gesture){
		if(checkReservedAreas && IsTouchReservedArea( gesture.position ))return ;
		
		touchBindings.doubleTap(gesture);
	}
	void On_SwipeStart(Gesture gesture) {   
		// With swipeWithFirstFingerOnly set, swipes from any finger other than index 0 are never
		// stored, so their later events are ignored too.
		if (swipeWithFirstFingerOnly && gesture.fingerIndex != 0)return ;
		if(checkReservedAreas && IsTouchReservedArea( gesture.position ))return ;

		gestures.Add(gesture) ;
		
		touchBindings.swipeDown(gesture);
	}


	void On_Swipe(Gesture gesture) {
		if(ifGestureExists(gesture)){
			touchBindings.swipeStay(gesture);
		}
	}
	
	void On_SwipeEnd(Gesture gesture) {
			if(ifGestureExists(gesture)){
				touchBindings.swipeUp(gesture);
				gestures.Remove(gesture);
			}
	}

	#endregion
	#region Joystick Handlers	
	
	void On_JoystickMoveStart(MovingJoystick move){
		touchBindings.joystickMoveStart(move);
	}
	
	void On_JoystickMove(MovingJoystick move){
		touchBindings.joystickMoveStay(move);
	}
	
	void On_JoystickMoveEnd(MovingJoystick move){
		touchBindings.joystickMoveEnd(move);
	}
	#endregion
	#region Helper methods
	/// <summary>
	/// Matches on start position rather than identity, so two tracked gestures with the same start
	/// position cannot be told apart; returns false for a null or empty list.
	/// </summary>
	bool ifGestureExists(Gesture gesture){
		if(gestures == null) return false;
		if(gestures.Count < 1) return false;

		foreach(Gesture searchedGesture in gestures){
			if(searchedGesture.startPosition == gesture.startPosition){ 
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Checks the regions in order and stops at the first hit: EasyTouch reserved areas as given,
	/// then the bottom-left swipe limit rectangle, then GUI areas, then virtual-screen areas.
	/// </summary>
	public bool IsTouchReservedArea( Vector2 touchPosition ) {
		bool reserved = false ;
		int i = 0;
		
		Rect r = new Rect(0, 0, 0, 0 );
		
		while( !reserved && i<easyTouch.reservedAreas.Count){
			reserved = easyTouch.reservedAreas[i].Contains(touchPosition );
			i++;
		}
		
		i=0;
		if( !reserved && isSwipeAroundJoystickLimited )
		{	
			r = new Rect(0, 0, horizontalLimitPixels, verticalLimitPixels);
			reserved =r.Contains(touchPosition);
		}
		
		
		while( !reserved && i < easyTouch.reservedGuiAreas.Count){

			// GUI rects measure y from the top and touch positions from the bottom, so y is
			// flipped; a 100-pixel-high area at y 0 on a 1080 screen becomes y 980.
			r = new Rect(easyTouch.reservedGuiAreas[i].x, Screen.height - easyTouch.reservedGuiAreas[i].y -easyTouch.reservedGuiAreas[i].height, 
			             easyTouch.reservedGuiAreas[i].width, easyTouch.reservedGuiAreas[i].height);
			reserved=r.Contains(touchPosition);
				
			i++;
		}
		
		
		i=0;
		while( !reserved && i<easyTouch.reservedVirtualAreas.Count){
			// Virtual rects are first scaled to real pixels, then flipped the same way as GUI
			// areas.
			r = VirtualScreen.GetRealRect(easyTouch.reservedVirtualAreas[i])   ;
			r = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
			
			reserved = r.Contains(touchPosition);
			i++;
		}
		return reserved;
	}
	#endregion
}
