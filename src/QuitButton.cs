/*
 * Quits the application from a button click or the Android back button. It does so only on the
 * main menu, with no pop-ups open, and when the rating prompt does not render instead.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	void Awake() {
		AndroidBackButtonListener.backButtonPressed += doAction;
	}
	void OnDestroy() {
		AndroidBackButtonListener.backButtonPressed -= doAction;
	}
	public void onClick() {
		doAction();
	}
	
	private void doAction() {
		if (MainCamera.getScreen().Equals(MainCameraScreen.MAINMENU) && PopUpRenderer.instance.popUps.Count == 0
		    && !RatingHelper.instance.triggerCheckAndRender(true)) {
			Application.Quit();
		}
	}
}
