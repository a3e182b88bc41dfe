/*
 * Writes the number of each level announced by GameSessionManager.OnLevelLoad into a Text,
 * unsubscribing on destroy; a null level is logged and ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDisplay : MonoBehaviour {

	public Text numberText;

	void Awake () {
		GameSessionManager.OnLevelLoad += loadLevel;
	}

	void OnDestroy () {
		GameSessionManager.OnLevelLoad -= loadLevel;
	}

	private void loadLevel(GenericLevel currentLevel) {
		if (currentLevel == null) {
			Debug.LogError ("currentLevel is null");
			return;
		}
		int levelNumber = currentLevel.getLevelNumber ();
		numberText.text = levelNumber.ToString();
	}
}
