/*
 * Switches a Twitter sign-in button between signed-out and signed-in looks with animation. It
 * expects three children tagged "switch": index 0 is the sign-in graphic shown when signed out,
 * and indices 1 and 2 are shown when signed in, sliding to the sign-out and profile picture
 * positions. A click, once TwitterManager is initialized, signs in (or shows an internet popup
 * when offline) or signs out. Each OnSignInTried result sets the stored state and runs the
 * matching animation, one at a time, guarded by changingState.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TwitterSignButton : MonoBehaviour {

	private List<GameObject> stateObjects;
	private Vector3 profilePicTargetlocalPosition = new Vector3 (0, -0.6848555f, 0);
	private Vector3 signOutTargetlocalPosition = new Vector3 (0, 0.6360686f, 0);
	private bool signedIn;
	private bool changingState;
	private bool isInitializing;

	private List<TransitionData> signInInvisible;
	private List<TransitionData> signOutVisible;
	private List<TransitionData> signInVisible;

	void Awake() {
		stateObjects = Helpers.getGameObjectsWithTag (gameObject, "switch");
		// A wrong count is only logged here; setState and initializeAnimationData still index
		// children 0 to 2.
		if (stateObjects == null || stateObjects.Count != 3) {
			Debug.LogError ("Sign button does not have enough child object with switch tag");
		}
		// signedIn is still false at this point, so the signed-out layout is shown.
		setState (signedIn);
		TwitterManager.OnSignInTried += setButtonState;
		initializeAnimationData ();
	}

	void OnDestroy() {
		TwitterManager.OnSignInTried -= setButtonState;
		TwitterManager.OnInitialized -= signIn;
	}

	void initializeAnimationData() {
		// Three animation lists: shrink the sign-in graphic to zero, slide children 1 and 2 out to
		// their targets, and slide them back to the origin.
		signInInvisible = new List<TransitionData>{new TransitionData(Vector3.zero, stateObjects[0].transform, stateObjects[0].transform.GetInstanceID(), TransitionTurnBackType.WITHOUTANIMATION, gameObject.name, TransitionType.SCALE, 20, 10)};
		signOutVisible = new List<TransitionData>{new TransitionData(profilePicTargetlocalPosition, stateObjects[2].transform, stateObjects[2].transform.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.name, TransitionType.POSITION, 20, 10), new TransitionData(signOutTargetlocalPosition, stateObjects[1].transform, stateObjects[1].transform.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.name, TransitionType.POSITION, 20, 10)};
		signInVisible = new List<TransitionData>{new TransitionData(Vector3.zero, stateObjects[2].transform, stateObjects[2].transform.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.name, TransitionType.POSITION, 20, 10), new TransitionData(Vector3.zero, stateObjects[1].transform, stateObjects[1].transform.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.name, TransitionType.POSITION, 20, 10)};
	}

	public void onClick() {
		if (TwitterManager.instance.isInited) {
			signIn ();
		}
	}

	void signIn() {
		// Clicks during an animation are ignored. An offline sign-in attempt shows the internet
		// popup and returns before the OnInitialized removal.
		if (!changingState) {
			if (!signedIn) {
				if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
					PopUpRenderer.instance.renderPopUp(Constants.internet, false, false);
					return;
				} else {
					TwitterManager.instance.signIn ();
				}
			} else {
				TwitterManager.instance.signOut();
			}
		}
		TwitterManager.OnInitialized -= signIn;
	}

	void setButtonState(bool state) {
		// The event argument is true on failure, so the stored state is its negation, and a failed
		// attempt leads to the signed-out layout.
		signedIn = !state;
		StartCoroutine (setStateWithAnimation (!state));
	}

	IEnumerator setStateWithAnimation(bool signedIn) {
		// a change that comes while another animates waits for it
		while (changingState) yield return null;
		if (stateObjects.Count == 3 && !changingState) {
			changingState = true;
			// Signing in hides the sign-in graphic, swaps the active objects, then slides 1 and 2
			// out. Signing out slides them back first, then swaps.
			if (signedIn) {
				yield return StartCoroutine (TransitionHelper.instance.doAnimations(signInInvisible));
				setState (signedIn);
				yield return StartCoroutine (TransitionHelper.instance.doAnimations(signOutVisible));
			} else {
				yield return StartCoroutine (TransitionHelper.instance.doAnimations(signInVisible));
				setState (signedIn);
			}
			changingState = false;
		}
	}

	/// <summary>
	/// Index 0 is active exactly when signed out; indices 1 and 2 are active exactly when signed
	/// in.
	/// </summary>
	void setState(bool signedIn) {
		stateObjects[0].SetActive(!signedIn);
		stateObjects[1].SetActive(signedIn);
		stateObjects[2].SetActive(signedIn);
	}
}
