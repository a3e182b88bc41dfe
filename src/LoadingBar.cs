/*
 * Pulses a central image's colour toward centralImageColor and back in a loop, from Awake until
 * MainCamera raises cloudInitialized. stopLoading clears the loop flag, so the loop ends after the
 * current pulse, and disables the component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LoadingBar : MonoBehaviour
{
	public Image centralImage;
	public Color centralImageColor;

	List<TransitionData> centralAnimation;
	bool toRun = true;

	void Awake ()
	{
		MainCamera.cloudInitialized += new MainCamera.CloudInitialized (stopLoading);
		initializeAnimationData ();
		StartCoroutine (glow ());
	}

	void OnDestroy ()
	{
		// Unsubscribing keeps the static event from holding on to a destroyed component.
		MainCamera.cloudInitialized -= stopLoading;
	}

	void initializeAnimationData ()
	{
		centralAnimation = new List<TransitionData> (1) {
			new TransitionData (centralImageColor, centralImage, centralImage.GetInstanceID (), 
				TransitionTurnBackType.WITHANIMATION, centralImage.GetInstanceID ().ToString (), 3f, 3f, TransitionCurve.Smooth),
		};
	}

	IEnumerator glow ()
	{
		while (toRun) {
			yield return StartCoroutine (TransitionHelper.instance.doAnimations (centralAnimation));
		}
	}

	void stopLoading ()
	{
		toRun = false;
		enabled = false;
	}
}
