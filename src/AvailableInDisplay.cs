/*
 * Shows a countdown in hours, minutes and seconds to the next midnight UTC while the daily level
 * pack screen is loaded. Screen load and unload events from GameStateBroadcaster start and stop a
 * coroutine. Once a second, the coroutine recomputes the remaining time and writes each part,
 * padded to two digits, into its own Text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AvailableInDisplay : MonoBehaviour {

	public Text secondsText;
	public Text minuteText;
	public Text hourText;

	private bool toCountDown = true;

	void Start () {
		GameStateBroadcaster.screenLoaded += handleScreenLoaded;
		GameStateBroadcaster.screenUnloaded += handleScreenUnloaded;
	}

	private void handleScreenUnloaded(MainCameraScreen screen) {
		if (screen.Equals (MainCameraScreen.LEVELPACKDAILY)) {
			StopAllCoroutines();
		}
	}
	
	private void handleScreenLoaded (MainCameraScreen screen) {
		if (screen.Equals (MainCameraScreen.LEVELPACKDAILY)) {
			StartCoroutine (countdown ());
		}
	}

	IEnumerator countdown () {
		// The target is the start of tomorrow in UTC, fixed once when the screen loads. For
		// example, loading at 18:30:15 UTC shows 05:29:45 on the first tick.
		System.DateTime nextTime = new System.DateTime (System.DateTime.UtcNow.Year, System.DateTime.UtcNow.Month, System.DateTime.UtcNow.Day,0,0,0, System.DateTimeKind.Utc);
		nextTime = nextTime.AddDays (1);
		while (toCountDown) {
			count (nextTime);
			yield return new WaitForSeconds (1);
		}
	}

	private void count (System.DateTime nextTime) {
		System.TimeSpan tDelta = nextTime.Subtract (System.DateTime.UtcNow);
		string secondsString = tDelta.Seconds.ToString ();
		string minuteString = tDelta.Minutes.ToString ();
		string hoursString = tDelta.Hours.ToString ();
		// Each part is a single TimeSpan component, so padding one-digit values covers the layout:
		// 7 becomes "07".
		if (secondsString.Length == 1) {
			secondsString = "0" + secondsString;
		}
		if (minuteString.Length == 1) {
			minuteString = "0" + minuteString;
		}
		if (hoursString.Length == 1) {
			hoursString = "0" + hoursString;
		}
		secondsText.text = secondsString;
		minuteText.text = minuteString;
		hourText.text = hoursString;
	}

}
