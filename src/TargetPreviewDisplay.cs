/*
 * Writes the current level's final number into targetText each time the object is enabled; when
 * there is no current level it logs an error and leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetPreviewDisplay : MonoBehaviour {
	public Text targetText;

	long? finalNumber;



	#region EVENTHANDLING
	void handleLoadGameTrigger () {
		GenericLevel currentLevel = GenericLevel.getCurrentLevel ();
        if (currentLevel == null) {
			Debug.LogError ("currentLevel is null");
			return;
		}
		finalNumber = currentLevel.getFinalNumber ();
		refreshRenderer ();
	}
	#endregion

	void OnEnable () {
		handleLoadGameTrigger ();
	}
	#region RENDERING
	void refreshRenderer () {
		// finalNumber is assigned just before this call.
		targetText.text = finalNumber.ToString ();
	}
	#endregion
}
