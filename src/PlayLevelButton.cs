/*
 * Restarts the current level on click, counting a replay, then closes its parent pop-up with
 * animation.
 */
using UnityEngine;
public class PlayLevelButton : MonoBehaviour {
	public void onClick() {
		GenericLevel.getCurrentLevel().incrementReplayCount();
		GameStateBroadcaster.invokeGameStartedTrigger();
		PopUpRenderer.instance.destroyPopUp(transform.parent.name, true);
	}
}
