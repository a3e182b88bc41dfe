/*
 * Toggles cloud sign-in: a click authenticates or deauthenticates with CloudDataStore. The sign-in
 * or sign-out object is shown to match the state read on enable and reported by each sign-in
 * attempt.
 */
using UnityEngine;

public class SignButton : MonoBehaviour {

	public GameObject signOutObject;
	public GameObject signInObject;
	bool signedIn, subscribed;

	void OnEnable() {
		setButtonState(CloudDataStore.signedIn);
		// Subscribes only once per instance, however often it is enabled.
		if (!subscribed) {
			CloudDataStore.OnSignInTried += setButtonState;
			subscribed = true;
		}
	}

	public void onClick() {
		if (!signedIn) {
			CloudDataStore.instance.authenticate();
		} else {
			CloudDataStore.instance.deAuthenticate();
		}
	}

	private void setButtonState(bool state) {
		signedIn = state;
		setState(state);
	}

	private void setState(bool signedIn) {
		signInObject.SetActive(!signedIn);
		signOutObject.SetActive(signedIn);
	}
}
