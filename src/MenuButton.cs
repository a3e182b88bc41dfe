using UnityEngine;

/**
 * Navigates back to menu page.
 * */
public class MenuButton : MonoBehaviour {

    void Awake() {
        AndroidBackButtonListener.backButtonPressed += doAction;
    }

    void OnDestroy() {
        AndroidBackButtonListener.backButtonPressed -= doAction;
    }

    public void onClick() {
        doAction();
    }

    /*
     * to show menu, check if in game, check if no popups, check if currently showing button, then show
     * */
    private void doAction() {
        if(MainCamera.getScreen().Equals(MainCameraScreen.GAME) && (PopUpRenderer.instance.popUps.Count == 0) && gameObject.activeSelf) {
            PopUpRenderer.instance.renderPopUp(Constants.menu, true, true, true);
        }
    }
}
