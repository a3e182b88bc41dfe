/*
 * Holds the bonus-level score and writes it into a Text after each change: set, increment,
 * multiply by a factor, or decrement.
 */
using UnityEngine;
using UnityEngine.UI;

[SelectionBase]
public class BonusPointsDisplay : MonoBehaviour {

	public Text pointsText;

	private long points;

	public void initialize(int points) {
		this.points = points;
		refreshRenderer ();
	}

	public void incrementPoints() {
		points++;
		refreshRenderer ();
	}

	public void multiplyPoints(long multiplier) {
		points = points * multiplier;
		refreshRenderer ();
	}
	
	/// <summary>
	/// The score never goes below zero; a decrement at zero leaves the score and the text
	/// unchanged.
	/// </summary>
	public void decrementPoints() {
		if (points > 0) {
			points--;
			refreshRenderer ();
		} else {
			points = 0;
		}
	}

	public long getPoints() {
		return points;
	}

	private void refreshRenderer() {
		pointsText.text = points.ToString(); 
	}

}
