/*
 * Asks ParseConfigManager to refresh its config from the cloud and spins retryImage until
 * updateRefreshTime ends the request. Refreshes are throttled: within
 * Constants.maxTimeForRefreshInSeconds of the last completed refresh, a click only plays a short
 * spin. With no network, it shows the internet pop-up instead.
 */
using UnityEngine;
using System.Collections;

public class RefreshButton : MonoBehaviour {

	public Transform retryImage;
	public static bool isProcessing = false;
	private Coroutine rotationRoutine, fakeRotationRoutine;
	/// <summary>
	/// Starting at -max-1 lets the first click pass the throttle: at time t the gap is t + max + 1,
	/// which always exceeds max.
	/// </summary>
	static float lastRefreshedTime = -Constants.maxTimeForRefreshInSeconds - 1;

	public void onClick() {
		if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
			PopUpRenderer.instance.renderPopUp(Constants.internet, false);
			return;
		}
		float currentTime = Time.timeSinceLevelLoad;
		float secondsSinceLastRefresh = currentTime - lastRefreshedTime;
		// isProcessing is static, so while any refresh is pending, a click with network does
		// nothing.
		if (!isProcessing && secondsSinceLastRefresh > Constants.maxTimeForRefreshInSeconds) {
			isProcessing = true;
			ParseConfigManager.instance.refreshParseWithCloud();
			if (rotationRoutine != null) {
				StopCoroutine(rotationRoutine);
			}
			if (fakeRotationRoutine != null) {
				StopCoroutine(fakeRotationRoutine);
			}
			rotationRoutine = StartCoroutine(rotateImage());
		} else if (!isProcessing) {
			if (rotationRoutine != null) {
				StopCoroutine(rotationRoutine);
			}
			if (fakeRotationRoutine != null) {
				StopCoroutine(fakeRotationRoutine);
			}
			fakeRotationRoutine = StartCoroutine(fakeRotate(0.4f));
		}
	}

	/// <summary>
	/// Clears the pending flag, which ends rotateImage's loop, and starts the throttle window from
	/// now.
	/// </summary>
	public static void updateRefreshTime() {
		isProcessing = false;
		lastRefreshedTime = Time.timeSinceLevelLoad;
	}
	
	private IEnumerator fakeRotate(float seconds) {
		float initialTime = Time.timeSinceLevelLoad;
		// Spins 3 degrees per frame for the given seconds, then resets the rotation.
		while (Time.timeSinceLevelLoad < (initialTime + seconds)) {
			retryImage.Rotate(new Vector3(0, 0, -3f));
			yield return null;
		}
		retryImage.localRotation = Quaternion.Euler(Vector3.zero);
	}

	private IEnumerator rotateImage() {
		while(isProcessing) {
			retryImage.Rotate(new Vector3(0, 0, -3f));
			yield return null;
		}
		retryImage.localRotation = Quaternion.Euler(Vector3.zero);
	}
}
