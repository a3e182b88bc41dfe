/*
 * Sends the Android back button to the main menu from the social or level-pack-select screen when
 * no pop-up is open. The subscription and its flag are static and shared, so unsubscribe disables
 * the back action for every instance until subscribe runs again.
 */
using UnityEngine;

public class ReturnToMenuButton : MonoBehaviour {

	private static bool subscribed = false;

	void Awake() {
		subscribe();
	}

	public void onClick() {
		doAction();
	}

	public static void unsubscribe() {
		subscribed = false;
		AndroidBackButtonListener.backButtonPressed -= doAction;
	}

	public static void subscribe() {
		subscribed = true;
		AndroidBackButtonListener.backButtonPressed += doAction;
	}

	private static void doAction() {
		if (subscribed && PopUpRenderer.instance.popUps.Count == 0) {
			if (MainCamera.getScreen().Equals(MainCameraScreen.SOCIAL)
			    || MainCamera.getScreen().Equals(MainCameraScreen.LEVELPACKSELECT)) {
				GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.MAINMENU);
			}
		}
	}
}
