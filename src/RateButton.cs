/*
 * Marks the game as rated, logs the rate-confirm screen hit, opens the app's store page and closes
 * its parent pop-up.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {
	public void onClick() {
		RatingHelper.instance.setGameRated(true);
		GoogleAnalytics.Client.SendScreenHit(GAConstants.labelRatePrefix + GAConstants.labelRateConfirm);
		Application.OpenURL ("http://play.google.com/store/apps/details?id=com.teldenor.targetNumber");
		PopUpRenderer.instance.destroyPopUp(transform.parent.name);
	}
}
