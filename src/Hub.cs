/*
 * Slides a panel between a visible and a hidden position depending on which screen is loaded.
 * Start shifts the visible position by an amount based on the screen's aspect ratio, builds the
 * position transition, subscribes to GameStateBroadcaster.screenLoaded and hides the object. Each
 * screen event activates the object and slides it toward the visible spot if one of its screen
 * flags matches, or toward the hidden spot otherwise. A hide deactivates the object again once the
 * slide finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Hub : MonoBehaviour
{

	List<TransitionData> positionAnimation;
	public Vector3 visiblePosition;
	public Vector3 invisiblePosition;
	public bool socialScreen;
	public bool levelPackScreen;
	public bool levelStandardScreen;
	public bool levelDailyScreen;
	public bool levelPack1Screen;
	public int speed = 4;
	public int returnSpeed = 8;
	
	// Use this for initialization
	void Start ()
	{
		// Example: a 1080 by 1920 screen gives ratio 0.5625, 9 units and a yDiff of 0. The offset
		// is then +25 when the hidden spot is above the visible one and -25 otherwise.
		float ratio = (float)Screen.width / (float)Screen.height;
		float screenHeightInUnits = ratio * 16f;
		float yDiff = (screenHeightInUnits - 9) * 70f;
		float offset = (yDiff - 25) * ((visiblePosition.y < invisiblePosition.y) ? -1 : 1);
		visiblePosition = new Vector3 (visiblePosition.x, visiblePosition.y + offset, visiblePosition.z);
		positionAnimation = new List<TransitionData> (1) {
			new TransitionData (visiblePosition, transform, transform.GetInstanceID (), 
			                    TransitionTurnBackType.NONE, transform.GetInstanceID ().ToString (), TransitionType.POSITION, speed, returnSpeed, TransitionCurve.Smooth),
		};
		subscribeToGameEvents ();
		// The static event still reaches handleUI while the object is inactive, so it can wake the
		// panel later.
		gameObject.SetActive (false);
	}

	void subscribeToGameEvents ()
	{
		GameStateBroadcaster.screenLoaded += new GameStateBroadcaster.ScreenLoaded (handleUI);
	}

	void handleUI (MainCameraScreen screen)
	{
		bool state = (levelPack1Screen && screen.Equals (MainCameraScreen.LEVELPACK1)) ||
			(levelStandardScreen && screen.Equals (MainCameraScreen.LEVELPACKSTANDARD)) ||
			(levelDailyScreen && screen.Equals (MainCameraScreen.LEVELPACKDAILY)) ||
			(socialScreen && screen.Equals (MainCameraScreen.SOCIAL)) ||
			(levelPackScreen && screen.Equals (MainCameraScreen.LEVELPACKSELECT));
		setState (state);
	}

	void setState (bool state)
	{
		gameObject.SetActive (true);
		// Stopping first lets a newer screen event take over from a slide still in progress.
		StopAllCoroutines ();
		StartCoroutine (stateAnimation (state));
	}

	IEnumerator stateAnimation (bool state)
	{
		positionAnimation [0].setTarget (state ? visiblePosition : invisiblePosition);
		yield return StartCoroutine (TransitionHelper.instance.doAnimations (positionAnimation));
		if (!state) {
			gameObject.SetActive (false);
		}
	}
}
