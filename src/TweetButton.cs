/*
 * Drives a tweet button. When signed in to Twitter, a click opens the tweet confirmation popup;
 * otherwise it starts a sign-in once TwitterManager is initialized and opens the popup only if
 * that sign-in succeeds. Sign-in results toggle whether the button is interactive. Post results
 * store the tweeted flag, tag the user, recheck the social level button, tint the tick, and log an
 * analytics screen hit on success.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using GA = GoogleAnalytics;

public class TweetButton : MonoBehaviour {

	public SocialLevelButton socialLevelButton;
	public Button tweetButton;
	public Image tick;
	private Color untickColor = new Color(0.5f,0.5f,0.5f);

	void Awake () {
		TwitterManager.OnSignInTried += setDisabled;
		TwitterManager.OnPostTried += onPostTried;
		// The button stays non-interactive until a sign-in attempt reports no failure.
		tweetButton.interactable = false;
	}

	void OnDestroy () {
		TwitterManager.OnSignInTried -= setDisabled;
		TwitterManager.OnPostTried -= onPostTried;
		TwitterManager.OnSignInTried -= tweetPromotion;
	}

	void setDisabled (bool failure) {
		tweetButton.interactable = !failure;
	}

	void onPostTried (bool success) {
		DataManager.instance.saveData(DataKey.TWITTER_TWEETED, success);
		OneSignal.SendTag("socialUser", "true");
		socialLevelButton.checkLevelState ();
		tick.color = success? Color.white : untickColor;
		if (success) {
			GA.Client.SendScreenHit (GAConstants.destinationTweet);
		}
	}

	public void onClick () {
		if (TwitterManager.instance.signedIn) {
			PopUpRenderer.instance.renderPopUp (Constants.confirmTweet, true, true);
		} else {
			initOrSignin ();
		}
	}

	void initOrSignin () {
		if (TwitterManager.instance.isInited) {
			signIn ();
		}
	}

	void signIn () {
		if (!TwitterManager.instance.signedIn) {
			// One-shot handler: tweetPromotion removes itself after the first sign-in result, and
			// OnDestroy removes it too in case no result arrives.
			TwitterManager.OnSignInTried += tweetPromotion;
			TwitterManager.instance.signIn ();
		}
		TwitterManager.OnInitialized -= signIn;
	}

	void tweetPromotion (bool signInFailed) {
		if (!signInFailed) {
			PopUpRenderer.instance.renderPopUp (Constants.confirmTweet, true, true);
		}
		TwitterManager.OnSignInTried -= tweetPromotion;
	}

}
