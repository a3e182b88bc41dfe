/*
 * Shows the player's move count and ends the level-start highlight chain that begins in
 * TimeDisplay and passes through TargetDisplay. When TargetDisplay raises its animation event,
 * this display plays a sound, fades green and grows, waits out any pause, restores its resting
 * look, and raises OnControlEnable, which TimeDisplay and TargetDisplay listen to. A click skips
 * the wait and raises the same event with forced set, and triggerFired limits the event to one
 * raise between gameStarted broadcasts. Each math result re-emitted by GameSessionManager adds one
 * move, and hovering slides a preview panel in and out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MovesDisplay : MonoBehaviour {
    public Text numberText;
	public Image background; //taken the image because script was not able to get instance child class of image component .

    public Transform movesPreview;

	/// <summary>
	/// Colour and scale transitions both keyed to this transform's instance id, so one
	/// stopAnimation call on that id halts the pair.
	/// </summary>
	List<TransitionData> highlightAnimation;
	/// <summary>
	/// Scale and position transitions on the preview panel; pointer enter and exit rewrite their
	/// targets before each run, so the values set in initializeAnimationData are only the first
	/// ones.
	/// </summary>
	List<TransitionData> movesPreviewAnimation;

	PlayerStat moveStat;
	/// <summary>
	/// Captured in Awake and written back after every highlight, click and level load.
	/// </summary>
	Color originalColor;

	public delegate void EnableControl (bool forced = false);
	public static event EnableControl OnControlEnable;

	/// <summary>
	/// Set by the first raise of OnControlEnable and cleared only in handleGameStarted, so later
	/// clicks or highlight endings in the same game raise nothing.
	/// </summary>
	bool triggerFired = false;

	/// <summary>
	/// Kept so a repeated animation event or a click can stop the running highlight instead of
	/// stacking a second one.
	/// </summary>
	Coroutine highlightRoutine;
	Coroutine previewRoutine;

    #region MONOBEHAVIOR
    void Awake () {
		// Read before any transition runs, so it holds the editor colour.
		originalColor = background.color;

		// Subscribed in Awake rather than Start, so a level load broadcast before Start still
		// resets the counter.
		GameSessionManager.OnLevelLoad += loadLevel;

		moveStat = PlayerStat.getPlayerStat (PlayerStatKey.PLAYER_MOVES);

		// Needs background and movesPreview assigned, because the transitions capture them when
		// they are built.
		initializeAnimationData ();
    }

    void initializeAnimationData () {
		highlightAnimation = new List<TransitionData> {
		                                               new TransitionData (Color.green, background, transform.GetInstanceID (), TransitionTurnBackType.NONE, gameObject.GetInstanceID ().ToString (), 2.5f),
		                                               new TransitionData (new Vector3 (1.2f, 1.2f, 1.2f), transform, transform.GetInstanceID (), TransitionTurnBackType.NONE, gameObject.GetInstanceID ().ToString (), TransitionType.SCALE, 2f)
		};

		movesPreviewAnimation = new List<TransitionData> {
		                                               new TransitionData (Vector3.one, movesPreview, movesPreview.GetInstanceID (), TransitionTurnBackType.NONE, movesPreview.GetInstanceID ().ToString (), TransitionType.SCALE, 5),
		                                               new TransitionData (new Vector3 (0, -1, 0), movesPreview, movesPreview.GetInstanceID (), TransitionTurnBackType.NONE, movesPreview.GetInstanceID ().ToString (), TransitionType.POSITION, 5)
		};
	}

    void Start () {
		PlayerStat.onStatChanged += handleOnStatChanged;
		GameStateBroadcaster.gameStarted += handleGameStarted;
		GameSessionManager.OnMathPerformedReEmit += onMathPerformed;
        TargetDisplay.animationEvent += handleAnimationEvent;
	}

    void OnDestroy () {
		GameSessionManager.OnLevelLoad -= loadLevel;
		PlayerStat.onStatChanged -= handleOnStatChanged;
		GameStateBroadcaster.gameStarted -= handleGameStarted;
		GameSessionManager.OnMathPerformedReEmit -= onMathPerformed;
        TargetDisplay.animationEvent -= handleAnimationEvent;
	}
    #endregion

    #region EVENT HANDLING
    void handleGameStarted () {
		// Stops the highlight and exit coroutines; clearing triggerFired lets the next highlight
		// or click enable controls again.
		StopAllCoroutines ();
		triggerFired = false;
	}
    #endregion

    #region BUTTONACTIONS
    /// <summary>
    /// Cancels a running highlight, snaps back to the resting look, and raises OnControlEnable with
    /// forced set; if triggerFired is already set, nothing is raised.
    /// </summary>
    public void onClick () {
        if (highlightRoutine != null) {
			StopCoroutine (highlightRoutine);
			TransitionHelper.instance.stopAnimation (transform.GetInstanceID ());
		}

		background.color = originalColor;
		transform.localScale = Vector3.one;

		fireOnControlEnable (true);
	}

    public void onPointerEnter () {
		movesPreview.gameObject.SetActive (true);

		// Enter targets: scale (2,2,1) and local position (-1.69,0,0); both transitions share the
		// preview's id.
		movesPreviewAnimation [0].setTarget (new Vector3 (2, 2, 1));
		movesPreviewAnimation [1].setTarget (new Vector3 (-1.69f, 0, 0));

        if (previewRoutine != null) {
			StopCoroutine (previewRoutine);
            previewRoutine = null;
        }

		// Removes any exit tween still running on the preview so the two sets do not fight.
		TransitionHelper.instance.stopAnimation (movesPreviewAnimation [0].actionObjectId);
		StartCoroutine (TransitionHelper.instance.doAnimations (movesPreviewAnimation));
	}

	public void onPointerExit () {
        if (previewRoutine != null) {
			StopCoroutine (previewRoutine);
            previewRoutine = null;
        }

		previewRoutine = StartCoroutine (pointerExit ());
	}

	/// <summary>
	/// Shrinks the preview to zero scale at the origin and deactivates it only after the
	/// transitions finish, so an enter that stops this routine leaves the panel active.
	/// </summary>
	IEnumerator pointerExit () {
		movesPreviewAnimation [0].setTarget (Vector3.zero);
		movesPreviewAnimation [1].setTarget (Vector3.zero);

		TransitionHelper.instance.stopAnimation (movesPreviewAnimation [0].actionObjectId);
		yield return StartCoroutine (TransitionHelper.instance.doAnimations (movesPreviewAnimation));

		movesPreview.gameObject.SetActive (false);
	}

    #endregion

    #region FUNCTIONALLITY
    void handleOnStatChanged (PlayerStat stat, PlayerStat.PlayerStatState? statState) {
		// The stat event is shared by every stat, so only move changes update the text.
		if (stat.getKey ().Equals (PlayerStatKey.PLAYER_MOVES)) {
			numberText.text = stat.getValue ().ToString ();
		}
	}

    void handleAnimationEvent () {
        if (highlightRoutine != null) {
			StopCoroutine (highlightRoutine);
		}
		// Restarting rather than stacking means a repeated event runs a single highlight.
		highlightRoutine = StartCoroutine (animateOnLevelLoad ());
    }

    IEnumerator animateOnLevelLoad () {
		SoundManager.instance.playSound (AudioEnum.GAMEBEGIN);
		yield return StartCoroutine (TransitionHelper.instance.doAnimations (highlightAnimation));

        // Polls about every ten frames' worth of time while paused, so controls are never handed
        // over during a pause.
        while (GameStateBroadcaster.isGamePaused) {
			yield return new WaitForSeconds (Time.deltaTime * 10);
		}

		background.color = originalColor;
		transform.localScale = Vector3.one;

		// Raised without forced; if a click already fired the event, this does nothing.
		fireOnControlEnable ();
	}

	void fireOnControlEnable (bool forced = false) {
        if (!triggerFired) {
			triggerFired = true;
			if (OnControlEnable != null) {
				OnControlEnable (forced);
			}
		}
	}

	void increaseMoves () {
		moveStat.incrementValueStep (true);
	}
    #endregion

    #region EVENTING

    void onMathPerformed (long newValue) {
		increaseMoves ();
	}

    void loadLevel (GenericLevel currentLevel) {
		if (currentLevel == null) {
			Debug.LogError ("currentLevel is null");
			return;
		}
		// Each level starts at zero moves, with any leftover highlight colour and scale cleared.
		moveStat.setValue (0, true);

		background.color = originalColor;
		transform.localScale = Vector3.one;
	}
    #endregion
}
