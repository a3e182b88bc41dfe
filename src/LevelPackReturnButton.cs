/*
 * Returns from a level pack screen to the pack-selection screen, on click or on the Android back
 * button. A static flag allows only one back-button subscription across instances and also gates
 * doAction, so calling unsubscribe silences clicks too.
 */
using UnityEngine;

/**
 * Navigates to level pack selection
 */
public class LevelPackReturnButton : MonoBehaviour {
    private static bool subscribed;

	// Use this for initialization
	void Awake () {
        if (!subscribed)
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
        // Nothing happens while any pop-up is open or when the camera is on a screen other than
        // the three level pack screens.
        if(subscribed && (PopUpRenderer.instance.popUps.Count == 0)) {
            if(MainCamera.getScreen().Equals(MainCameraScreen.LEVELPACKSTANDARD) 
                || MainCamera.getScreen().Equals(MainCameraScreen.LEVELPACKDAILY)
                || MainCamera.getScreen().Equals(MainCameraScreen.LEVELPACK1)) {
                GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.LEVELPACKSELECT);
            }
        }
    }
}
