/*
 * Holds the state of one touch (type, swipe direction, velocity, start and current positions) as
 * plain get/set pairs, with no checks or links between the values.
 */
using UnityEngine;

/// <summary>
/// One touch as TouchDataInterpreter reads it. A new one is a Tap with direction None.
/// </summary>
public class CustomTouch {

	private TouchType touchType = TouchType.Tap;
	private TouchDirection touchDirection = TouchDirection.None;
	/// <summary>
	/// Velocity and both positions start as zero vectors until their setters are called.
	/// </summary>
	private Vector2 touchVelocity;
	private Vector2 initialPosition;
	private Vector2 currentPosition;

	public TouchType getTouchType() {
		return touchType;
	}

	public void setTouchType(TouchType touchType) {
		this.touchType = touchType;
	}

	public TouchDirection getTouchDirection() {
		return touchDirection;
	}

	public void setTouchDirection(TouchDirection touchDirection) {
		this.touchDirection = touchDirection;
	}

	public Vector2 getTouchVelocity() {
		return touchVelocity;
	}

	public void setTouchVelocity(Vector2 touchVelocity) {
		this.touchVelocity = touchVelocity;
	}

	public Vector2 getInitialPosition() {
		return initialPosition;
	}

	public void setInitialPosition(Vector2 initialPosition) {
		this.initialPosition = initialPosition;
	}

	public Vector2 getCurrentPosition() {
		return currentPosition;
	}

	public void setCurrentPosition(Vector2 currentPosition) {
		this.currentPosition = currentPosition;
	}
}
