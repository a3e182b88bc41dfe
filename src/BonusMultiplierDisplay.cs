/*
 * Shows a bonus-level multiplier that starts at 1 and rises by one per increment up to 5, pulsing
 * its scale through TransitionHelper each time. At game end, moveToPointsDisplay slides it onto
 * the bonus points display and shrinks it to zero. resetMultiplier restores the scale, position
 * and value 1. Start records the position and text colour and builds the animations, so the other
 * methods rely on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

[SelectionBase]
public class BonusMultiplierDisplay : MonoBehaviour {

	/// <summary>
	/// Cap on the multiplier; increments at the cap only replay the pulse animation.
	/// </summary>
	private static readonly int multiplierLimit = 5;

	public Text numberText;

	/// <summary>
	/// Static, so every instance shares the position and colour recorded by the most recent Start.
	/// </summary>
	private static Vector3 originalPosition;
	private static Color originalColor;

	private int multiplier = 1;

	private List<TransitionData> increaseMultiplierAnimation;
	private List<TransitionData> finishGameAnimation;

	void Start () {
		originalPosition = transform.localPosition;
		originalColor = numberText.color;
		initializeAnimationData ();
	}

	void initializeAnimationData() {
		increaseMultiplierAnimation = new List<TransitionData> {new TransitionData(new Vector3(1.3f, 1.3f, 0), transform, gameObject.GetInstanceID(), TransitionTurnBackType.WITHANIMATION, gameObject.GetInstanceID().ToString(), TransitionType.SCALE, 20, 10)};
		// The target position is read from the points display once, when Start runs; later moves
		// of that display are not followed.
		finishGameAnimation = new List<TransitionData> {new TransitionData(BonusLevelHandler.instance.pointsDisplay.transform.localPosition, transform, gameObject.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.GetInstanceID().ToString(), TransitionType.POSITION, 20, 10),
														new TransitionData(Vector3.zero, transform, gameObject.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.GetInstanceID().ToString(), TransitionType.SCALE, 20, 10)};
	}

	public void initialize() {
		resetMultiplier ();
	}

	public void incrementMultiplier() {
		if (multiplier < multiplierLimit) {
			// Pre-increment, so the new value is shown: 4 becomes 5, and 5 is the highest ever
			// displayed.
			refreshRenderer (++multiplier);
			numberText.color = originalColor;
		}
		animateMultiplier ();
	}

	void animateMultiplier() {
		StartCoroutine (TransitionHelper.instance.doAnimations (increaseMultiplierAnimation));
	}

	/// <summary>
	/// A caller can yield on this to wait until both the move and the shrink finish.
	/// </summary>
	public IEnumerator moveToPointsDisplay() {
		yield return StartCoroutine (TransitionHelper.instance.doAnimations (finishGameAnimation));
	}

	public void resetMultiplier() {
		transform.localScale = Vector3.one;
		transform.localPosition = originalPosition;
		multiplier = 1;
		refreshRenderer (multiplier);
	}

	/// <summary>
	/// Widened to long, matching the parameter of BonusPointsDisplay.multiplyPoints.
	/// </summary>
	public long getMultiplier() {
		return multiplier;
	}

	private void refreshRenderer(int multiplier) {
		numberText.text = multiplier.ToString();
	}

}
