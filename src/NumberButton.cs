/*
 * Drives one pooled number tile in the bonus level. It slides from the start position toward the
 * end position, and if the player drags it and then swipes left or right, it flies into that
 * side's NumberTarget, which decides whether the number fits. The tile reports the result to the
 * multiplier and the number generator, then returns itself to the pool. initialize must run on
 * each reuse. Swipe events are static, so every enabled tile hears each swipe, and only the tile
 * flagged by handleBeginDrag reacts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class NumberButton : MonoBehaviour {

	/// <summary>
	/// Maps each tile's GameObject instance ID to its component, filled in Awake; a later Awake
	/// with the same ID overwrites the entry.
	/// </summary>
	public static Dictionary<int, NumberButton> numberButtonCache = new Dictionary<int, NumberButton>(10);
	/// <summary>
	/// The tile whose drag began last; only it keeps swipeStarted set.
	/// </summary>
	private static NumberButton activeNumberButton;
	public Text numberText;
	private float speed = 0.4f;
	private int number;
	private List<TransitionData> leftSwipeAnimation;
	private List<TransitionData> rightSwipeAnimation;
	private List<TransitionData> moveToEndAnimation;
	/// <summary>
	/// Shared by all tiles and looked up from BonusLevelHandler by the first tile to wake.
	/// </summary>
	public static NumberTarget leftTarget;
	public static NumberTarget rightTarget;
	private Coroutine moveCoRoutine;
	private bool pointerEntered = false;
	private bool swipeStarted = false;

	void Awake() {
		// Only the first Awake looks the targets up; later tiles reuse the static values.
		if (leftTarget == null) {
			leftTarget = BonusLevelHandler.instance.numberTargets[TouchDirection.Left];
			rightTarget = BonusLevelHandler.instance.numberTargets[TouchDirection.Right];
		}
		// Each swipe animation moves the tile to its target's local position while shrinking its
		// scale to (0,0,1), so the tile disappears into the target.
		leftSwipeAnimation = new List<TransitionData>(2){
			new TransitionData(leftTarget.transform.localPosition, transform, transform.GetInstanceID(), TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), TransitionType.POSITION, 2, 10, TransitionCurve.Smooth),
			new TransitionData(new Vector3(0,0,1), transform, transform.GetInstanceID(), TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), TransitionType.SCALE, 2, 10, TransitionCurve.Smooth)
		};
		rightSwipeAnimation = new List<TransitionData>(2){
			new TransitionData(rightTarget.transform.localPosition, transform, numberText.GetInstanceID(), TransitionTurnBackType.NONE, numberText.GetInstanceID().ToString(), TransitionType.POSITION, 2, 10, TransitionCurve.Smooth),
			new TransitionData(new Vector3(0,0,1), transform, numberText.GetInstanceID(), TransitionTurnBackType.NONE, numberText.GetInstanceID().ToString(), TransitionType.SCALE, 2, 10, TransitionCurve.Smooth)
		};
		
		// Keyed by the GameObject instance ID, the same key directionAnimator uses to stop this
		// move when a swipe interrupts it; its speed is refreshed from the field each time
		// moveToEndPosition runs.
		moveToEndAnimation = new List<TransitionData>(1){
			new TransitionData(BonusLevelHandler.instance.endPosition, transform, gameObject.GetInstanceID(), TransitionTurnBackType.NONE, gameObject.GetInstanceID().ToString(), TransitionType.POSITION, speed, 10, TransitionCurve.Smooth)
		};

		if (numberButtonCache == null) {
			numberButtonCache = new Dictionary<int, NumberButton>(15);
		}
		numberButtonCache[gameObject.GetInstanceID()] = this;
	}

	void OnEnable() {
		addSwipeHandlers();
	}

	void OnDisable() {
		removeSwipeHandlers();
	}

	private void addSwipeHandlers() {
		TouchTaskHandler.RightSwipe += swipeRightActionCall;
		TouchTaskHandler.LeftSwipe += swipeLeftActionCall;
		TouchTaskHandler.UpSwipe += handleOtherSwipes;
		TouchTaskHandler.DownSwipe += handleOtherSwipes;
		TouchTaskHandler.SwipeCancelled += handleSwipeCancelled;
	}

	private void removeSwipeHandlers() {
		TouchTaskHandler.RightSwipe -= swipeRightActionCall;
		TouchTaskHandler.LeftSwipe -= swipeLeftActionCall;
		TouchTaskHandler.UpSwipe -= handleOtherSwipes;
		TouchTaskHandler.DownSwipe -= handleOtherSwipes;
		TouchTaskHandler.SwipeCancelled -= handleSwipeCancelled;
	}

	private void handleSwipeCancelled() {
		swipeStarted = false;
	}

	public void initialize(int number, float speed=0.4f) {
		numberText.text = number.ToString();
		this.number = number;
		this.speed = speed;
		transform.localPosition = BonusLevelHandler.instance.startPosition;
		transform.localScale = Vector3.one;
		// On the first bonus-level run the tile cannot be swiped until it reaches the end
		// position, where moveToEndPosition adds handlers back.
		if (!FTEManager.instance.isBonusLevelNotFirstTime) {
			removeSwipeHandlers();
		}
		// Stopping any earlier run keeps a reused tile from running two move coroutines at once.
		if (moveCoRoutine != null) {
			StopCoroutine(moveCoRoutine);
		}
		moveCoRoutine = StartCoroutine(moveToEndPosition());
	}

	public void setMoveAnimationPosition(Vector3 position) {
		moveToEndAnimation[0].setTarget<Vector3>(position);
	}

	/// <summary>
	/// Clears the flag on the previously active tile, so a single swipe moves only the tile dragged
	/// last.
	/// </summary>
	public void handleBeginDrag() {
		if (activeNumberButton != null) {
			activeNumberButton.swipeStarted = false;
		}
		swipeStarted = true;
		activeNumberButton = this;
	}

	/// <summary>
	/// The instance ID and swipe data are ignored and swipeStarted alone decides; clearing it means
	/// one drag triggers at most one animation.
	/// </summary>
	private void swipeLeftActionCall(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition) {
		if (swipeStarted) {
			StartCoroutine(directionAnimator(TouchDirection.Left));
			swipeStarted = false;
		}
	}

	private void swipeRightActionCall(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition) {
		if (swipeStarted) {
			StartCoroutine(directionAnimator(TouchDirection.Right));
			swipeStarted = false;
		}
	}

	/// <summary>
	/// Up or down swipes end the pending drag without moving the tile.
	/// </summary>
	private void handleOtherSwipes(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition) {
		swipeStarted = false;
	}

	private IEnumerator directionAnimator(TouchDirection direction) {
		// Unsubscribing first stops the tile from being swiped again while it flies to the target.
		removeSwipeHandlers();
		if (moveCoRoutine != null) {
			StopCoroutine(moveCoRoutine);
		}
		SoundManager.instance.playSound(AudioEnum.POP);
		NumberTarget directionTargetScript = BonusLevelHandler.instance.numberTargets[direction];
		bool success = directionTargetScript.numberJoined(number);
		if (!FTEManager.instance.isBonusLevelNotFirstTime) {
			FTEManager.instance.instructionNumberButtonSwiped = true;
		}
		// Once the timer reaches zero, swipes still animate and finalize but no longer change the
		// multiplier.
		if (BonusLevelHandler.instance.timerDisplay.currentTime > 0) {
			if (success) {
				BonusLevelHandler.instance.multiplierDisplay.incrementMultiplier();
			} else {
				SoundManager.instance.playSound(AudioEnum.BUZZER);
				BonusLevelHandler.instance.multiplierDisplay.resetMultiplier();
			}	
		}
		// Stops the move toward the end position, which runs under the same GameObject ID key,
		// before the swipe animation starts.
		TransitionHelper.instance.stopAnimation(gameObject.GetInstanceID(), TransitionType.POSITION);
		yield return StartCoroutine(TransitionHelper.instance.doAnimations(direction.Equals(TouchDirection.Left) ? leftSwipeAnimation : rightSwipeAnimation));
		finalize(success);
	}

	private IEnumerator moveToEndPosition() {
		moveToEndAnimation[0].speed = speed;
		yield return StartCoroutine(TransitionHelper.instance.doAnimations(moveToEndAnimation));
		// On a first run, a tile that reaches the end stays there, listening for every swipe
		// except left, and FTEManager is asked to show the instruction; on later runs a tile that
		// reaches the end unswiped is finalized as a false move.
		if (!FTEManager.instance.isBonusLevelNotFirstTime) {
			addSwipeHandlers();
			TouchTaskHandler.LeftSwipe -= swipeLeftActionCall;
			FTEManager.instance.toDisplayBonusInstruction = true;
		} else {
			finalize();	
		}
	}

	/// <summary>
	/// A null success (the tile reached the end) or false counts as a false move; in every case the
	/// generator is told to produce the next tile and this object goes back to the pool.
	/// </summary>
	private void finalize(bool? success=null) {
		if ((success != null && !success.Value) || success == null) {
			BonusLevelNumberGenerator.instance.falseMoveDone();
		}
		BonusLevelNumberGenerator.instance.generateNext = true;	
		ObjectPooler.instance.deactivateGameObject(gameObject.name, gameObject.GetInstanceID());
	}
}
