using UnityEngine;

/**
 * Next Page button.
 * */
public class NextPageButton : MonoBehaviour {

    static MainCamera cameraScript;

    // Use this for initialization
    void Start() {
        if(cameraScript == null) {
            cameraScript = Camera.main.GetComponent(typeof(MainCamera)) as MainCamera;
        }
    }

    /*
     * On moving to next page, get the current screen, which is the level pack we are on right now,
     * and update it by one to get the next screen, send the screen that we need to move to, update the camera's
     * level pack properties, and notify all other scripts about this event.
     * */
    public void onClick() {
        MainCamera.levelPackProps[MainCamera.getScreen()].currentScreenId++;
        cameraScript.moveAnimationInvoker();
    }
}
