/*
 * Closes the menu pop-up that holds this button, restarts the current level through the
 * game-started trigger and reports a retry for that level to analytics.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Functions as retry button in menu. Reloads level
 * */
public class MenuRetryButton : MonoBehaviour {
    public void onClick() {
        PopUpRenderer.instance.destroyPopUp(transform.parent.name, false, false);
        GameStateBroadcaster.invokeGameStartedTrigger();
        GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.RETRY, true);
    }
}
