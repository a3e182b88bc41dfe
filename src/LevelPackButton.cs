using UnityEngine;
using UnityEngine.UI;

/*
 * This is the script that defines functionality for the three buttons to access the level packs.
 * On, click, send the screen data to move the camera to that particular level pack, as well
 * as update the camera's level pack properties.
 * */
public class LevelPackButton : MonoBehaviour {

    /*
     * We need to find out which button we have pressed.
     * Have a screen variable that each instance of the script on a button can set.
     * */
    public MainCameraScreen levelPackScreen;
    public bool isPaid;
    public DataKey levelPackKey;
    public Button levelPackButton;

    private void Awake() {
        setState(!isPaid || DataStore.instance.getNonConsItem(levelPackKey));
        DataStore.balancesChanged += handlebalancesChanged;
    }

    private void OnDestroy() {
        DataStore.balancesChanged -= handlebalancesChanged;
    }

    private void handlebalancesChanged() {
        setState(!isPaid || DataStore.instance.nonConsExists(levelPackKey));
    }

    /*
     * When this button is clicked, we must notify that a new screen has loaded, and the main camera must switch to that screen.
     * */
    public void onClick() {
        if(!isPaid || DataStore.instance.getNonConsItem(levelPackKey)) {
            GameStateBroadcaster.invokeScreenLoaded(levelPackScreen);
        }
    }

    private void setState(bool state) {
        levelPackButton.interactable = state;
    }
}
