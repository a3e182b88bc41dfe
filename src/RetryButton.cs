/*
 * Restarts the level unless the rating prompt is shown instead, and in both cases logs a retry
 * event for the current level to Google Analytics.
 */
using UnityEngine;

public class RetryButton : MonoBehaviour {
	public void onClick() {
		if (!RatingHelper.instance.triggerCheckAndRender(false)) {
			GameStateBroadcaster.invokeGameStartedTrigger();
		}
		GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, 
		                                    GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.RETRY, true);
	}
}
