using UnityEngine;

/*
 * Functionality for pressing play button on main screen.
 * */
public class MainMenuButtons : MonoBehaviour {

    public void onPlayButtonPressed() {
        GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.LEVELPACKSELECT);
    }

    public void onRewardsButtonPressed() {
        GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.SOCIAL);
    }
	
}
