/*
 * Shows the level's target number and is the middle step of the level-start highlight chain. When
 * TimeDisplay's animation event arrives, it plays the timer-start sound, fades to a fixed colour
 * and grows, waits out any pause, and then raises its own animationEvent, which MovesDisplay
 * handles. When MovesDisplay raises OnControlEnable, any running highlight is cut short and the
 * resting look is restored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TargetDisplay : MonoBehaviour {

    public Text numberText;
	public Image background;

	public delegate void AnimationEvent ();
	/// <summary>
	/// Raised only after this highlight finishes and the game is unpaused.
	/// </summary>
	public static event AnimationEvent animationEvent;

    List<TransitionData> highlightAnimation;

	Color originalColor;

	Coroutine highlightRoutine;

    #region MONOBEHAVIOR
    void Awake () {
		originalColor = background.color;

		GameSessionManager.OnLevelLoad += loadLevel;
		MovesDisplay.OnControlEnable += handleOnControlEnable;
		GameStateBroadcaster.gameStarted += handleGameStarted;

		initializeAnimationData ();
    }
    #endregion

    #region EVENTHANDLING
    void handleGameStarted () {
		// Stops the highlight only; colour and scale are reset later by loadLevel or control
		// enabling.
		StopAllCoroutines ();
	}

	void handleOnControlEnable (bool forced = false) {
        if (highlightRoutine != null) {
			StopCoroutine (highlightRoutine);
			// Both transitions share this transform's id, so one call stops the colour and the
			// scale tween.
			TransitionHelper.instance.stopAnimation (transform.GetInstanceID ());
		}

		background.color = originalColor;
		transform.localScale = Vector3.one;
	}
    #endregion

	void initializeAnimationData () {
		highlightAnimation = new List<TransitionData> {
		                                               new TransitionData (new Color (1f, 0.709f, 0.192f), background, transform.GetInstanceID (), TransitionTurnBackType.NONE, gameObject.GetInstanceID ().ToString (), 2.5f),
		                                               new TransitionData (new Vector3 (1.2f, 1.2f, 1.2f), transform, transform.GetInstanceID (), TransitionTurnBackType.NONE, gameObject.GetInstanceID ().ToString (), TransitionType.SCALE, 2f)
		};
	}

    void Start () {
		TimeDisplay.animationEvent += handleanimationEvent;
    }

    void handleanimationEvent ()  {
        if (highlightRoutine != null) {
			StopCoroutine (highlightRoutine);
		}

        highlightRoutine = StartCoroutine (animateOnLevelLoad ());
	}

    IEnumerator animateOnLevelLoad () {
		SoundManager.instance.playSound (AudioEnum.TIMERSTART);
        yield return StartCoroutine (TransitionHelper.instance.doAnimations (highlightAnimation));
        
        while (GameStateBroadcaster.isGamePaused) {
			// Polls every frame while paused before passing the chain on.
			yield return null;
		}

        if (animationEvent != null) {
			animationEvent ();
		}
	}

    void loadLevel (GenericLevel currentLevel) {
		if (currentLevel == null) {
			Debug.LogError ("currentLevel is null");
			return;
		}

		// The resting look is also restored here so a highlight left over from the previous level
		// does not carry over.
		numberText.text = currentLevel.getFinalNumber ().ToString ();

		background.color = originalColor;
		transform.localScale = Vector3.one;
	}
}
