/*
 * Jumps the current screen to a page that is a multiple of six, computed once in Start from the
 * root object's x position.
 */
using UnityEngine;

public class SkipToButton : MonoBehaviour {

	static MainCamera cameraScript;
	public enum SkipType {
		Lower = 0,
		Upper = 1,		
	}

	private int skipPage;
	private int skipPageCount = 6;
	public SkipType type;

	void Start() {
		if (cameraScript == null) {
			cameraScript = Camera.main.GetComponent(typeof(MainCamera)) as MainCamera;
		}
		// Example: for a rounded page index of 14, the divider is 2.33 and actualPage is 12, so
		// Upper skips to 18 and Lower to 12; at index 12 Lower goes to 6, and negative results
		// clamp to 0.
		float testPosition = transform.root.localPosition.x + 6.49f;
		float multiplier = Mathf.RoundToInt(testPosition / MainCamera.offsetToMove);
		float testDivider = multiplier / (skipPageCount*1.00f);
		int actualPage = ((int)testDivider) * skipPageCount;
		if (type.Equals(SkipType.Upper)) {
			skipPage = actualPage + skipPageCount;
		} else {
			bool isAbsolute = ((int)testDivider) == testDivider;
			skipPage = isAbsolute ? actualPage - skipPageCount : actualPage;
		}
		if (skipPage < 0) {
			skipPage = 0;
		}
	}

	public void onClick() {
		MainCamera.levelPackProps[MainCamera.getScreen()].currentScreenId = skipPage;
		cameraScript.moveAnimationInvoker();
	}
}
