/*
 * Runs the level countdown. On level load it sets the time stat to the level's allowance,
 * subscribes to pause and resume, and after a short delay starts the highlight chain: timer-start
 * sound, red fade and growth, then animationEvent, which TargetDisplay picks up. Counting starts
 * only when MovesDisplay raises OnControlEnable; timeUpdate then lowers the stat once per second
 * until isEnded is set by success, failure, leaving the game screen or the next load. A terminal
 * value on the time stat raises gameFailure.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TimeDisplay : MonoBehaviour {
    public Image background;
	public Text numberText;

	PlayerStat timeStat;

    List<TransitionData> highlightAnimation;

	/// <summary>
	/// Loop condition for timeUpdate; set by gameEndedHandler and cleared only in loadLevel.
	/// </summary>
	bool isEnded;

	Color originalColor;

	public delegate void AnimationEvent ();
	public static event AnimationEvent animationEvent;

	public delegate void GameFailure ();
	public static event GameFailure gameFailure;

	Coroutine highlightRoutine;
	/// <summary>
	/// Only one countdown loop is kept; restarting stops the previous one so time never drops twice
	/// a second.
	/// </summary>
	Coroutine updateRoutine;

    #region MONOBEHAVIOR
    void Awake () {
		originalColor = background.color;

		MovesDisplay.OnControlEnable += handleOnControlEnable;

		timeStat = PlayerStat.getPlayerStat (PlayerStatKey.PLAYER_TIME);


		highlightAnimation = new List<TransitionData> {
		                                               new TransitionData (Color.red, background, transform.GetInstanceID (), TransitionTurnBackType.NONE, gameObject.GetInstanceID ().ToString (), 2.5f),
		                                               new TransitionData (new Vector3 (1.2f, 1.2f, 1.2f), transform, transform.GetInstanceID (), TransitionTurnBackType.NONE, gameObject.GetInstanceID ().ToString (), TransitionType.SCALE, 2f)
		};

		subscribeToEvents ();
    }

	void handleOnControlEnable (bool forced = false) {
        if (highlightRoutine != null) {
			StopCoroutine (highlightRoutine);
			TransitionHelper.instance.stopAnimation (transform.GetInstanceID ());
		}

		background.color = originalColor;
		transform.localScale = Vector3.one;

        if (updateRoutine != null) {
			StopCoroutine (updateRoutine);
		}
		// The countdown starts here rather than at level load, so the clock waits for the
		// highlight chain or a click.
		updateRoutine = StartCoroutine (timeUpdate ());
	}

    void subscribeToEvents () {
		PlayerStat.onStatChanged += handleOnStatChanged;
		GameSessionManager.OnLevelLoad += loadLevel;
		GameStateBroadcaster.gameSuccessful += gameEndedHandler;
		GameStateBroadcaster.gameFailure += gameEndedHandler;
		GameStateBroadcaster.screenUnloaded += onScreenUnloaded;
		GameStateBroadcaster.gameStarted += handleGameStarted;
    }

	void handleGameStarted () {
		// Stops the highlight and the countdown; isEnded is left unchanged.
		StopAllCoroutines ();
	}
    #endregion

    #region FUNCTIONALLITY
	void handleOnStatChanged (PlayerStat stat, PlayerStat.PlayerStatState? statState)
	{
        if (stat.getKey ().Equals (PlayerStatKey.PLAYER_TIME)) {
			numberText.text = stat.getValue ().ToString ();
			// statState is nullable, and a null state is not equal to TerminalValue, so it never
			// raises failure.
			if (statState.Equals (PlayerStat.PlayerStatState.TerminalValue))
				invokeGameFailure ();
			// The tick sound starts once, when the value reaches 9; the pause and resume handlers
			// use the range 1 to 9 to match that stage.
			if (stat.getValue () == 9) {
				SoundManager.instance.playSound (AudioEnum.TICK);
			}
		}
	}

	void invokeGameFailure () {
        if (gameFailure != null) {
			gameFailure ();
		}
	}

	void onScreenUnloaded (MainCameraScreen screen)	{
        // Only leaving the game screen ends the countdown; other screens are ignored.
        if (screen.Equals (MainCameraScreen.GAME)) {
			gameEndedHandler ();
		}
	}
	#endregion

	void pauseGameHandler ()
	{
		if (timeStat.getValue () <= 9 && timeStat.getValue () > 0) {
			SoundManager.instance.pauseSound (AudioEnum.TICK);
		}
		if (updateRoutine != null) {
			StopCoroutine (updateRoutine);
		}
	}

	void resumeGameHandler ()
	{
		if (timeStat.getValue () <= 9 && timeStat.getValue () > 0) {
			SoundManager.instance.playSound (AudioEnum.TICK);
		}
		// Resuming starts a fresh loop, so the next decrement comes a full second after resume and
		// any part-second before the pause is lost.
		updateRoutine = StartCoroutine (timeUpdate ());
	}

	void gameEndedHandler ()
	{
		isEnded = true;
		// Removing the handlers here and re-adding them in loadLevel keeps one subscription per
		// level; removing an absent handler does nothing.
		GameStateBroadcaster.gamePaused -= pauseGameHandler;
		GameStateBroadcaster.gameResumed -= resumeGameHandler;
		SoundManager.instance.stopSound (AudioEnum.TICK);
	}

	void loadLevel (GenericLevel currentLevel) {
		// Ends the previous level first so the pause and resume handlers are not added twice and
		// the tick sound stops.
		gameEndedHandler ();
		isEnded = false;
		timeStat.setValue (currentLevel.getTimeGiven (), true);
		GameStateBroadcaster.gamePaused += pauseGameHandler;
		GameStateBroadcaster.gameResumed += resumeGameHandler;

		background.color = originalColor;
		transform.localScale = Vector3.one;

        if (highlightRoutine != null) {
			StopCoroutine (highlightRoutine);
		}
		highlightRoutine = StartCoroutine (timeAnimate ());
	}

    IEnumerator timeAnimate () {
		//a small delay to let movesdisplay be initialized first
		yield return new WaitForSeconds (Time.deltaTime * 120);
		SoundManager.instance.playSound (AudioEnum.TIMERSTART);
		yield return StartCoroutine (TransitionHelper.instance.doAnimations (highlightAnimation));
		// Waits every frame while paused before handing the chain to TargetDisplay.
		while (GameStateBroadcaster.isGamePaused) {
			yield return null;
		}

		if (animationEvent != null) {
			animationEvent ();
		}
	}



    IEnumerator timeUpdate () {
        // isEnded is checked only before each wait, so if it is set during a wait, one more
        // decrement still happens.
        while (!isEnded) {
			yield return new WaitForSeconds (1);
			timeStat.decrementValueStep (true);
		}
	}
}
