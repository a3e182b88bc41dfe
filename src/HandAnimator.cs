/*
 * Moves a hand sprite along a straight path in a loop, starting and ending at spots chosen by the
 * direction a swipe object faces. OnEnable rounds the swipe object's z rotation to a whole degree
 * modulo 360, jumps the hand to the start position for that angle, and starts a coroutine that
 * keeps asking TransitionHelper to move it to the matching target, pausing between passes. Awake
 * must fill both position tables before this runs. OnDisable stops the loop and the running
 * position transition.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class HandAnimator : MonoBehaviour
{
	public GameObject swipeObject;
	/// <summary>
	/// Start positions keyed by angle in degrees. The swipe object must face 0, 90, 180 or 270
	/// degrees, because OnEnable looks up the rounded angle directly.
	/// </summary>
	Dictionary<int, Vector3> directionPositions;
	/// <summary>
	/// End positions keyed by the same four angles as directionPositions.
	/// </summary>
	Dictionary<int, Vector3> targetPositions;
	List<TransitionData> transitionData;
	bool shouldAnimate;

	void Awake ()
	{	
		initializeDirectionPositions ();
		initializeTargetPositions ();
		initializeTransitionData ();
	}

	void initializeTransitionData ()
	{
		transitionData = new List<TransitionData> (1) {
			new TransitionData (Vector3.zero, transform, gameObject.GetInstanceID (), 
				TransitionTurnBackType.WITHOUTANIMATION, gameObject.GetInstanceID ().ToString (), 
				TransitionType.POSITION, 2f, 10f, TransitionCurve.Smooth),
		};
	}

	void initializeDirectionPositions ()
	{
		directionPositions = new Dictionary<int, Vector3> (4);
		directionPositions [0] = new Vector3 (-1.725f, -0.737f, 0f);
		directionPositions [180] = new Vector3 (2.5f, -0.737f, 0f);
		directionPositions [90] = new Vector3 (0.91f, -2.83f, 0f);
		directionPositions [270] = new Vector3 (0.91f, 1.4f, 0f);
	}

	void initializeTargetPositions ()
	{
		targetPositions = new Dictionary<int, Vector3> (4);
		targetPositions [0] = new Vector3 (2.5f, -0.737f, 0f);
		targetPositions [180] = new Vector3 (-1.5f, -0.737f, 0f);
		targetPositions [90] = new Vector3 (0.91f, 1f, 0f);
		targetPositions [270] = new Vector3 (0.91f, -2.5f, 0f); 
	}

	void OnEnable ()
	{
		// Does nothing until Awake has built the position tables.
		if (null != directionPositions) {
			shouldAnimate = true;
			// Example: a z of 269.6 rounds to 270 and stays 270, while 359.7 rounds to 360 and
			// wraps to 0.
			float swipeObjectRotation = Mathf.RoundToInt (swipeObject.transform.rotation.eulerAngles.z) % 360;
			transform.localPosition = directionPositions [(int)swipeObjectRotation];
			StartCoroutine (animateHand (swipeObjectRotation));
		}
	}

	void OnDisable ()
	{
		shouldAnimate = false;
		StopAllCoroutines ();
		TransitionHelper.instance.stopAnimation (gameObject.GetInstanceID (), TransitionType.POSITION);
	}

	IEnumerator animateHand (float swipeObjectRotation)
	{
		while (shouldAnimate) {
			transitionData [0].setTarget<Vector3> (targetPositions [(int)swipeObjectRotation]);
			yield return StartCoroutine (TransitionHelper.instance.doAnimations (transitionData));
			// Pauses for 60 times the current frame time, about one second at 60 frames per
			// second.
			yield return new WaitForSeconds (Time.deltaTime * 60f);
		}
	}
}
