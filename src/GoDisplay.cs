/*
 * Plays a short "go" animation each time the object is enabled, then hides itself. Awake records
 * the colours and builds three transitions: the object scales up sevenfold while the background
 * and text fade to clear. Awake then deactivates the object. MovesDisplay's control-enable event
 * reactivates it, which fires OnEnable, but only when the tutorial flag is set and the enable was
 * not forced.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GoDisplay : MonoBehaviour {

	public Image background;
	public Text goText;
	
	private List<TransitionData> transition;

	private Color originalColor;
	private Color originalTextColor;

	void Awake () {
		originalColor = background.color;
		originalTextColor = goText.color;
		transition = new List<TransitionData>{new TransitionData(new Vector3(7, 7, 1), transform, transform.GetInstanceID(), TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), TransitionType.SCALE, 7, 10), new TransitionData(Color.clear, background, background.GetInstanceID(), TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), 1.7f, 10), new TransitionData(Color.clear, goText, goText.GetInstanceID(), TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), 2.3f, 10)};
		MovesDisplay.OnControlEnable += controlEnabled;
		gameObject.SetActive (false);
	}

	private void controlEnabled(bool forced) {
		if (FTEManager.instance.isTutorialLevelNotFirstTime && !forced) {
			gameObject.SetActive (true);
		}
	}

	void OnEnable () {
		StartCoroutine (animate ());
	}

	IEnumerator animate () {
		// The previous run left the object scaled up and transparent, so colours are restored and
		// the scale zeroed. It stays hidden for 0.1 seconds, then appears at normal size before
		// the transitions run.
		transform.localScale = Vector3.zero;
		background.color = originalColor;
		goText.color = originalTextColor;
		yield return new WaitForSeconds(0.1f);
		transform.localScale = Vector3.one;
		yield return StartCoroutine (TransitionHelper.instance.doAnimations(transition));
		// Deactivating at the end lets the next control-enable event replay the animation through
		// OnEnable.
		gameObject.SetActive (false);
	}
}
