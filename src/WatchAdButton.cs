/*
 * When a current level exists, a click shows an ad of the type set in the inspector and listens
 * for AdManager's completion and failure events until either arrives. On completion, it closes the
 * daily premium popup. It then raises adWatched if the ad came from the win screen and something
 * listens; otherwise it loads the game screen with the level info popup. AdMob video completions
 * are deferred to the next Update through the success flag.
 */
using UnityEngine;
using System;

public class WatchAdButton : MonoBehaviour {

	public AdManager.AdType adType;
	public static bool fromWinScreen = false;
	private bool subscribed = false;
	private bool success = false;

	public delegate void AdWatched();
	public static event AdWatched adWatched;

	public void onClick() {
		if (GenericLevel.getCurrentLevel () != null) {
			// Handlers are added only once per pending ad, so repeated clicks add no duplicates.
			// The Android back button stays inactive until a result arrives.
			if(!subscribed) {
				subscribed = true;
				AdManager.onAdCompleted += handleOnAdCompleted;
				AdManager.onAdFailed += handleOnAdFailed;
				AndroidBackButtonListener.active = false;
			}
			AdManager.instance.showAd (adType);
		}
	}

	private void handleOnAdFailed(AdManager.AdNetwork network) {
		AndroidBackButtonListener.active = true;
		subscribed = false;
		AdManager.onAdCompleted -= handleOnAdCompleted;
		AdManager.onAdFailed -= handleOnAdFailed;
	}

	private void handleOnAdCompleted(AdManager.AdNetwork network) {
		AndroidBackButtonListener.active = true;
		// For AdMob video, the popup and screen work is left to Update by setting success.
		if (network.Equals (AdManager.AdNetwork.AdMobVideo)) {
			success = true;
		} else {
			PopUpRenderer.instance.destroyPopUp (Constants.dailyPremium + Constants.popUpPostFix);
			if(adWatched != null && fromWinScreen) {
				adWatched();
				fromWinScreen = false;
			} else {
				GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.GAME);
				PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true);
			}
		}
		subscribed = false;
		AdManager.onAdCompleted -= handleOnAdCompleted;
		AdManager.onAdFailed -= handleOnAdFailed;
	}

	void Update() {
		// Same follow-up as the non-AdMob path in handleOnAdCompleted. fromWinScreen is cleared
		// only when adWatched is raised.
		if (success) {
			PopUpRenderer.instance.destroyPopUp (Constants.dailyPremium + Constants.popUpPostFix);
			if(adWatched != null && fromWinScreen) {
				adWatched();
				fromWinScreen = false;
			} else {
				GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.GAME);
				PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true);
			}
			success = false;
		}
	}
}
