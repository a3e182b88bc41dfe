/*
 * Closes its parent pop-up and loads the main menu, first logging a quit-to-menu event to Google
 * Analytics when that pop-up is a game-win or game-lose screen.
 */
using UnityEngine;

public class QuitToMenuButton : MonoBehaviour {

	public void onClick() {
		if (transform.parent.name.StartsWith(Constants.gameWin) || transform.parent.name.StartsWith(Constants.gameLose)) {
			GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, 
			                                    GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.QUITTOMENU, true);
		}
		PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, true);
		GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.MAINMENU);
	}
}
