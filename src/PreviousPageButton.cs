/*
 * Steps the current screen's page index back by one and asks the main camera to animate there; the
 * MainCamera lookup is cached statically.
 */
using UnityEngine;

public class PreviousPageButton : MonoBehaviour {

	static MainCamera cameraScript;

	void Start() {
		if (cameraScript == null) {
			cameraScript = Camera.main.GetComponent(typeof(MainCamera)) as MainCamera;
		}
	}

	public void onClick() {
		MainCamera.levelPackProps[MainCamera.getScreen()].currentScreenId--;
		cameraScript.moveAnimationInvoker();
	}
}
