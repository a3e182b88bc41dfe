/*
 * Shows the move threshold for one star slot of the current level and colours it as earned,
 * premium or plain, reading the level again each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovesPreviewDisplay : MonoBehaviour {
	public Text movesText;
	public Image starBackground;
	public Image movesBackground;
	public int starParameter;

	long? movesRequired;
	bool isAchieved;

	public Color originalStarColor;
	public Color markedStarColor; //for the earnt star
	public Color originalMoveColor;
	public Color markedMoveColor; //for the earnt star
	public Color premiumMoveColor;
	public Color premiumStarColor;

	#region EVENTHANDLING
	void handleLoadGameTrigger () {
		GenericLevel currentLevel = GenericLevel.getCurrentLevel ();
		if (currentLevel == null) {
			Debug.LogError ("currentLevel is null");
			return;
		}
		int[] moveSegments = currentLevel.getStarSegments ();
		// starParameter indexes the level's star segments, so it must be within that array.
		movesRequired = moveSegments [starParameter];
		// A slot counts as earned when three minus the best star count is at most starParameter;
		// with 2 stars earned, 1 ≤ starParameter marks slots 1 and 2 but not slot 0.
		isAchieved = ((3 - currentLevel.getMaxStarsEarnt ()) <= starParameter) ? true : false;
		refreshRenderer ();
		setMarkState (currentLevel.getLevelType ().Equals (LevelType.PREMIUM));
	}
	#endregion

	#region FUNCTIONALITY
	void setMarkState (bool isPremium) {
		// Earned colours take precedence over premium ones, which take precedence over the
		// originals.
		starBackground.color = isAchieved ? markedStarColor : isPremium ? premiumStarColor : originalStarColor;
		movesBackground.color = isAchieved ? markedMoveColor : isPremium ? premiumMoveColor : originalMoveColor;
	}
	#endregion
	void OnEnable () {
		handleLoadGameTrigger ();
	}
	#region RENDERING
	void refreshRenderer () {
		// movesRequired is assigned in handleLoadGameTrigger just before this call, so Value is
		// present here.
		movesText.text = movesRequired.Value.ToString ();
	}
	#endregion
}
