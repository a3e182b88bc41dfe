/*
 * Posts the premium-obtained news through FBManager, first signing in if needed; the one-shot
 * sign-in handler posts only when sign-in succeeded.
 */
using UnityEngine;

public class SharePremiumButton : MonoBehaviour {
	public void onClick() {
		if (FBManager.instance.signedIn) {
			FBManager.instance.postPremiumObtained();
		} else {
			FBManager.OnSignInTried += postPremiumNews;
			FBManager.instance.signIn();
		}
	}

	private void postPremiumNews(bool signInFailed) {
		if (!signInFailed) {
			FBManager.instance.postPremiumObtained();
		}
		FBManager.OnSignInTried -= postPremiumNews;
	}
}
