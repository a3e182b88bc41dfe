/*
 * Closes the parent pop-up on a click or Android back press while any pop-up is open; closing the
 * Stats pop-up also hides the player UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReturnButton : MonoBehaviour {
	
	public bool withAnimation = true;

	bool tutorialDone = false;
	public bool resumeGame = true;

	void OnEnable() {
		AndroidBackButtonListener.backButtonPressed += doAction;
	}

	void OnDisable() {
		AndroidBackButtonListener.backButtonPressed -= doAction;
	}

	public void onClick() {
		doAction();
	}
	
	private void doAction() {
		if (gameObject.activeInHierarchy && PopUpRenderer.instance.popUps.Count != 0) {
			if (transform.parent.name.Equals(Constants.stats+Constants.popUpPostFix)) {
				StartCoroutine(PlayerLevelUIManager.instance.waitAndHidePlayerUIObject(0.0f));
			}
			// The first close of the intro screen during the tutorial's first run passes false for
			// resumeGame; any later close, including another intro close by this instance, passes
			// true.
			if (transform.parent.name.Equals(Constants.introScreen + Constants.popUpPostFix) 
			    && !FTEManager.instance.isTutorialLevelNotFirstTime
			    && !tutorialDone) {
				resumeGame = false;
				tutorialDone = true;
			} else {
				resumeGame = true;
			}
			PopUpRenderer.instance.destroyPopUp(transform.parent.name, withAnimation, resumeGame);
		}
	}
}
