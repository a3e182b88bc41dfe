/*
 * Moves a hand from a spot offset from its placed position onto that position and back, over and
 * over. Awake records the placed position as the tap point and moves the hand out by offset.
 * OnEnable then loops the transition through TransitionHelper while toAnimate stays true.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class HandTapAnimator : MonoBehaviour
{
	List<TransitionData> tapAnimation;
	Vector3 tapPosition;
	Vector3 tapOutPosition;
	public Vector3 offset = new Vector3 (10f, 30f, 0f);
	public float speed = 4f;
	public float returnSpeed = 8f;
	bool toAnimate = true;

	void Awake ()
	{
		tapPosition = transform.localPosition;
		// Example: with the hand placed at the origin and the default offset, it rests at (10, 30,
		// 0).
		tapOutPosition = tapPosition + offset;
		transform.localPosition = tapOutPosition;
		tapAnimation = new List<TransitionData> (1) {
			new TransitionData (tapPosition, transform, GetInstanceID (), 
				TransitionTurnBackType.WITHANIMATION, GetInstanceID ().ToString (), TransitionType.POSITION, speed, returnSpeed, TransitionCurve.Smooth),
		};
	}

	void OnEnable ()
	{
		StartCoroutine (doAnimation ());
	}

	IEnumerator doAnimation ()
	{
		while (toAnimate) {
			yield return StartCoroutine (TransitionHelper.instance.doAnimations (tapAnimation));
		}
	}
}
