/*
 * Leaves a game for the cached level-select screen. It first logs a quit-to-level-select event
 * when the parent pop-up is a game-win or game-lose one and, if destroyPopUp is set, closes that
 * parent pop-up.
 */
using UnityEngine;

public class QuitToLevelMenuButton : MonoBehaviour {

	public bool destroyPopUp;

	public void onClick() {
		if (transform.parent.name.StartsWith(Constants.gameWin) || transform.parent.name.StartsWith(Constants.gameLose)) {
			GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, 
			                                    GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.QUITTOLEVELSELECT, true);
		}
		if (destroyPopUp)
		{
			PopUpRenderer.instance.destroyPopUp(transform.parent.name);
		}
		GameStateBroadcaster.invokeScreenLoaded(MainCamera.cachedScreen.Value);
	}
}
