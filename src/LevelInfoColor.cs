/*
 * Whenever enabled, tints the background with premiumColor if the current level's type is PREMIUM
 * and with originalColor otherwise. If there is no current level, it logs an error and leaves the
 * colour as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoColor : MonoBehaviour
{
	public Color originalColor;
	public Color premiumColor;
	public Image background;

	void handleLoadGameTrigger ()
	{
		GenericLevel currentLevel = GenericLevel.getCurrentLevel ();
		if (null == currentLevel) {
			Debug.LogError ("currentLevel is null");
			return;
		}
		setMarkState (currentLevel.getLevelType ().Equals (LevelType.PREMIUM));
	}

	void setMarkState (bool isPremium)
	{
		background.color = isPremium ? premiumColor : originalColor;
	}

	void OnEnable ()
	{
		handleLoadGameTrigger ();
	}
}
