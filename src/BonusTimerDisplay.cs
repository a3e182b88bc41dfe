/*
 * Counts a bonus level down from 50 seconds, one step per second, and raises OnLevelEnd when it
 * reaches zero. The coroutine is started by name so that stopTimer can stop it. stopTimer is also
 * hooked to the bonus-level-end broadcast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BonusTimerDisplay : MonoBehaviour {

	private const string startTimerConst = "startTimer";

	public delegate void LevelEnded();
	public static event LevelEnded OnLevelEnd;

	public Text timerText;

	public int currentTime = 50;

	void Start () {
		GameStateBroadcaster.bonusLevelEndTrigger += stopTimer;
		timerText.text = "50";
	}

	void OnDestroy () {
		GameStateBroadcaster.bonusLevelEndTrigger -= stopTimer;
	}

	/// <summary>
	/// Stops any running countdown first, so repeated triggers never run two countdowns at once.
	/// </summary>
	public void startTimerTrigger() {
		stopTimer (0);
		currentTime = 50;
		StartCoroutine (startTimerConst);
	}

	IEnumerator startTimer() {
		// Holds the countdown, checking every 0.9 seconds, until FTEManager reports
		// isBonusLevelNotFirstTime.
		while (!FTEManager.instance.isBonusLevelNotFirstTime) {
			yield return new WaitForSeconds(0.9f);
		}
		while (currentTime > 0) {
			currentTime--;
			timerText.text = currentTime.ToString();
			yield return new WaitForSeconds(1);
		}
		invokeLevelEndTrigger ();
	}

	/// <summary>
	/// The int is ignored; it lets this method subscribe to bonusLevelEndTrigger.
	/// </summary>
	public void stopTimer(int dummy) {
		StopCoroutine (startTimerConst);
	}

	public void invokeLevelEndTrigger() {
		if (OnLevelEnd != null) {
			OnLevelEnd();
		}
	}
}
