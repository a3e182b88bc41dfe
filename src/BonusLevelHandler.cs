/*
 * Sets up and runs the bonus round. On Awake the first instance maps Left and Right to the two
 * NumberTargets and subscribes to the broadcaster's screen-load and bonus start/end triggers and
 * to the timer's level-end event. Loading the BONUS screen shows the bonus info popup. startLevel
 * assigns the target rules, resets points and multiplier, starts the timer and turns on the number
 * generator. When the timer ends, generation stops, the multiplier is applied, points are credited
 * and the popup returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the bonus round on the BONUS screen: the two targets' rules, the points, the multiplier,
/// the timer and the numbers.
/// </summary>
public class BonusLevelHandler : MonoBehaviour {

	public static BonusLevelHandler instance;

	public NumberTarget leftTarget;
	public NumberTarget rightTarget;
	public Dictionary<TouchDirection, NumberTarget> numberTargets;
	public Dictionary<TouchDirection, BonusTargetData> targetData;

	public Vector3 startPosition;
	public Vector3 endPosition;

	public BonusTimerDisplay timerDisplay;
	public BonusMultiplierDisplay multiplierDisplay;
	public BonusPointsDisplay pointsDisplay;

	/// <summary>
	/// Only the first instance fills the maps and subscribes; later instances leave the static
	/// instance and the event subscriptions as they are.
	/// </summary>
	void Awake() {
		if (instance == null) {
			instance = this;
			numberTargets = new Dictionary<TouchDirection, NumberTarget>(2);
			numberTargets[TouchDirection.Left] = leftTarget;
			numberTargets[TouchDirection.Right] = rightTarget;
			targetData = new Dictionary<TouchDirection, BonusTargetData>(2);
			GameStateBroadcaster.screenLoaded += handleScreenLoaded;
			GameStateBroadcaster.bonusLevelStartTrigger += startLevel;
			GameStateBroadcaster.bonusLevelEndTrigger += endLevel;
			BonusTimerDisplay.OnLevelEnd += handleLevelEnd;
		}
	}

	private void handleScreenLoaded(MainCameraScreen screen) {
		if (screen.Equals(MainCameraScreen.BONUS)) {
			PopUpRenderer.instance.renderPopUp(Constants.bonusLevelInfo, true, true, false);
		}
	}

	/// <summary>
	/// One target takes the multiples of a divisor, the other the rest.
	/// </summary>
	private void startLevel(int bonusLevelId) {
		// Random.Range on ints excludes the maximum, so the divisor is 2 to 9 and each side gets
		// the multiples half the time; with divisor 3 and multiplesLeft true, left takes 3, 6, 9
		// and right takes the rest.
		int divisor = Random.Range(2, 10);
		bool multiplesLeft = Random.Range(0, 2) == 0;
		setTarget(TouchDirection.Left, new BonusTargetData(divisor, multiplesLeft ? ConditionCheckType.EQUALS : ConditionCheckType.NOTEQUALS));
		setTarget(TouchDirection.Right, new BonusTargetData(divisor, multiplesLeft ? ConditionCheckType.NOTEQUALS : ConditionCheckType.EQUALS));
		pointsDisplay.initialize(0);
		multiplierDisplay.initialize();
		timerDisplay.startTimerTrigger();
		BonusLevelNumberGenerator.instance.startGenerating();
	}

	/// <summary>
	/// targetData is what BonusLevelNumberGenerator reads when picking each number, so it must be
	/// set before generating starts.
	/// </summary>
	private void setTarget(TouchDirection direction, BonusTargetData data) {
		targetData[direction] = data;
		numberTargets[direction].initialize(data);
	}

	private void handleLevelEnd() {
		StartCoroutine(finishLevel());
	}

	/// <summary>
	/// Points times multiplier go to the player; the info popup then offers the way back.
	/// </summary>
	private IEnumerator finishLevel() {
		BonusLevelNumberGenerator.instance.stopGenerating();
		// Waits for the multiplier's move to finish, so the points are multiplied only after it
		// reaches the points display.
		yield return StartCoroutine(multiplierDisplay.moveToPointsDisplay());
		pointsDisplay.multiplyPoints(multiplierDisplay.getMultiplier());
		long points = pointsDisplay.getPoints();
		// Only positive totals are credited, and the long is cast to int for giveItem.
		if (points > 0) {
			DataStore.instance.giveItem(DataKey.POINTS_CURRENCY_ID, (int)points);
		}
		PopUpRenderer.instance.renderPopUp(Constants.bonusLevelInfo, true, true, false);
	}

	/// <summary>
	/// This path only stops the numbers; unlike handleLevelEnd it credits no points and shows no
	/// popup.
	/// </summary>
	private void endLevel(int bonusLevelId) {
		BonusLevelNumberGenerator.instance.stopGenerating();
	}
}
