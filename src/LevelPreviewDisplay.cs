/*
 * Each time it is enabled, shows the current level's number in a Text. With no current level, it
 * returns quietly and the previous text stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelPreviewDisplay : MonoBehaviour {

	public Text levelText;

	private int? levelNumber = null;

	private void handleLoadGameTrigger () {
		GenericLevel currentLevel = GenericLevel.getCurrentLevel ();
		if (currentLevel == null) {
			return;
		}
		levelNumber = currentLevel.getLevelNumber ();
		refreshRenderer ();
	}

	void OnEnable() {
		handleLoadGameTrigger ();
	}

	private void refreshRenderer() {
		levelText.text = levelNumber.ToString();
	}
}
