/*
 * Turns the first touch of each frame into a tap or a swipe and reports it through static events.
 * Began resets the state and records the start position and time. Moved promotes the touch to a
 * swipe once it passes the threshold, then tracks direction and velocity. Ended decides between
 * completion and cancellation.
 */
using UnityEngine;

public class TouchDataInterpreter : MonoBehaviour {

	private bool directionChanged;
	private CustomTouch customTouch = new CustomTouch();
	private double recordedTime = -1d;

	public delegate void TouchEvent(CustomTouch touch);
	public static event TouchEvent OnTouchComplete;
	public static event TouchEvent OnTouchMoved;
	public static event TouchEvent OnTouchCancelled;

	/// <summary>
	/// How far from the start position a touch must move to become a swipe, in the same screen
	/// units as Touch.position.
	/// </summary>
	public static float threshold = 25f;

	void reInitialize() {
		customTouch = new CustomTouch();
		recordedTime = -1d;
		directionChanged = false;
	}

	private void setDirectionAndVelocity(Touch touch) {
		customTouch.setTouchDirection(Helpers.getDirection(customTouch.getInitialPosition(), touch.position));
		customTouch.setTouchVelocity(Helpers.getVelocity(customTouch.getInitialPosition(), touch.position, Helpers.getCurrentEpochTime() - recordedTime));
	}

	// Update is called once per frame
	void Update() {

		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			switch (touch.phase) {
			case TouchPhase.Moved:

				// Once a direction change is flagged, further moves are ignored until the next
				// Began resets the touch.
				if ((Helpers.getDistanceMagnitude(touch.position, customTouch.getInitialPosition()) > threshold || customTouch.getTouchType().Equals(TouchType.Swipe)) && !directionChanged) {
					
					customTouch.setTouchType(TouchType.Swipe);
					customTouch.setCurrentPosition(touch.position);
					TouchDirection previousDirection = customTouch.getTouchDirection();

					setDirectionAndVelocity(touch);

					// The first swipe update has no previous direction, so it sets the direction
					// without firing any event.
					if (previousDirection != TouchDirection.None && previousDirection != customTouch.getTouchDirection()) {
						directionChanged = true;
						if (null != OnTouchCancelled) {
							OnTouchCancelled(customTouch);
						}
						
					} else if (previousDirection != TouchDirection.None && null != OnTouchMoved) {
						OnTouchMoved(customTouch);
					}
				} 

				break;
			case TouchPhase.Stationary:
				if (customTouch.getTouchType() == TouchType.Swipe && null != OnTouchMoved) {
					OnTouchMoved(customTouch);
				}
				break;
			case TouchPhase.Began:
				reInitialize();
				customTouch.setTouchType(TouchType.Tap);
				customTouch.setInitialPosition(touch.position);
				recordedTime = Helpers.getCurrentEpochTime();
				break;
			case TouchPhase.Ended:
				// Touches held longer than Constants.timeOut, or that changed direction, are
				// cancelled. A direction change therefore fires OnTouchCancelled twice: once when
				// it happens and again here.
				if (Helpers.getCurrentEpochTime() - recordedTime > Constants.timeOut || directionChanged) { //long press
					if (null != OnTouchCancelled) {
						OnTouchCancelled(customTouch);
					}
					reInitialize();
				} else {
					if (customTouch.getTouchType().Equals(TouchType.Swipe)) {
						// The final direction and velocity use the end position and the time since
						// Began.
						setDirectionAndVelocity(touch);
					}

					if (null != OnTouchComplete) {
						OnTouchComplete(customTouch);
					}
					reInitialize();
				}
				break;
			default:
				break;
			}

		}		
	}
}
