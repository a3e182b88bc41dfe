/*
 * Each time it is enabled, shows the current level's initial number in a Text. With no current
 * level, it logs an error and keeps whatever was shown before.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitialPreviewDisplay : MonoBehaviour {
	
	public Text initialText;
	
	private long? currentNumber = null;
	
	private void handleLoadGameTrigger () {
		GenericLevel currentLevel = GenericLevel.getCurrentLevel ();
		if (currentLevel == null) {
			Debug.LogError ("currentLevel is null");
			return;
		}
		currentNumber = currentLevel.getInitialNumber();
		refreshRenderer ();
	}

	void OnEnable() {
		handleLoadGameTrigger ();
	}

	private void refreshRenderer() {
		initialText.text = currentNumber.ToString();
	}
}
