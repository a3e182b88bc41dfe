/*
 * Posts a promotion through FBManager, signing in first when needed. When the post finishes, it
 * stores whether it succeeded, sets a OneSignal tag, refreshes the linked SocialLevelButton's lock
 * state and colours the tick. The button stays disabled until a sign-in attempt succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareButton : MonoBehaviour {

	public SocialLevelButton socialLevelButton;
	public Button shareButton;
	public Image tick;
	Color untickColor = new Color(0.5f, 0.5f, 0.5f);

	void Awake() {
		FBManager.OnSignInTried += setDisabled;
		shareButton.interactable = false;
	}

	void OnDestroy() {
		FBManager.OnSignInTried -= setDisabled;
		FBManager.OnSignInTried -= postPromotion;
		FBManager.OnPostTried -= onPostTried;
	}

	private void setDisabled(bool failure) {
		shareButton.interactable = !failure;
	}

	private void onPostTried(bool success) {
		DataManager.instance.saveData<bool>(DataKey.FB_SHARED, success);
		OneSignal.SendTag("socialUser", "true");
		socialLevelButton.checkLevelState();
		tick.color = success ? Color.white : untickColor;
		if (success) {
			GoogleAnalytics.Client.SendScreenHit(GAConstants.destinationShare);
		}
		// Removing itself after one result means each click gets one response.
		FBManager.OnPostTried -= onPostTried;
	}

	public void onClick() {
		if (FBManager.instance.signedIn) {
			FBManager.OnPostTried += onPostTried;
			FBManager.instance.postPromotion();
		} else {
			FBManager.OnSignInTried += postPromotion;
			FBManager.instance.signIn();
		}
	}
	/// <summary>
	/// Subscribed only for the sign-in started by onClick; it removes itself after the first result
	/// and posts only if sign-in worked.
	/// </summary>
	private void postPromotion(bool signInFailed) {
		if (!signInFailed) {
			FBManager.OnPostTried += onPostTried;
			FBManager.instance.postPromotion();
		}
		FBManager.OnSignInTried -= postPromotion;
	}
}
