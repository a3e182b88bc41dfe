/*
 * Drives one of four directional function buttons set around a center number. A level gives each
 * button a function and a label, and a finished swipe in the button's direction applies that
 * function to the center value. The result is reported to GameSessionManager as success or
 * failure, with a matching animation and sound. While the finger is still down, live-swipe
 * callbacks slide the button toward the center and stretch a bar between them, and a cancelled
 * swipe puts both back. Swipe handlers stay attached from control enable until a pause, game
 * start, game end or screen change, and all instances share a static lookup by direction and one
 * sound pitch.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FunctionButton : MonoBehaviour {

	#region structure
	/// <summary>
	/// Filled in Awake; when two buttons share a direction, the one that wakes last replaces the
	/// other.
	/// </summary>
	public static Dictionary<TouchDirection, FunctionButton> functionButtons;

	/// <summary>
	/// Its world position, converted into this button's parent space, is the point the button
	/// slides toward and the bar is rotated to face.
	/// </summary>
	public Transform centerNumber;

	public Image backgroundImage;
	public Text numberText;
	public TouchDirection direction;

	/// <summary>
	/// Captured in Awake; every reset path restores the button to this color and the position and
	/// scale below.
	/// </summary>
	Color originalBackgroundColor;

	Vector3 originalPosition;
	Vector3 originalScale;

	List<TransitionData> successAnimation;

	/// <summary>
	/// Shared by all buttons: each success raises it by pitchIncrement while it is under 1.3, and
	/// each raise is undone 1.5 seconds later, so quick successes climb in pitch and then settle
	/// back toward 1.
	/// </summary>
	private static float pitch = 1;
	private static float pitchIncrement = 0.03f ;
	List<TransitionData> failAnimation;
	/// <summary>
	/// Set by loadLevel; it stays null until the first level loads.
	/// </summary>
	Task buttonTask;
	/// <summary>
	/// True while swipe handlers are attached, so enableSwipes and disableSwipes never add or
	/// remove them twice; a delegate added twice would run the function twice per swipe.
	/// </summary>
	bool subscribed;

	float originalTextSize;
	/// <summary>
	/// Character count of the label set in the editor; together with originalTextSize it fixes the
	/// text width that showFunction fits later labels into.
	/// </summary>
	float originalTextLength;

	public Transform bar;
	#endregion

	#region initialization
	/// <summary>
	/// The originals must be read before anything moves or tints the button, and addToCache relies
	/// on direction already being set in the inspector.
	/// </summary>
	void Awake(){
		originalBackgroundColor = backgroundImage.color;
		originalPosition = transform.localPosition;
		originalScale = transform.localScale;
		originalTextSize = numberText.fontSize;
		originalTextLength = (float)numberText.text.Length;
		initializeAnimationData();
		subscribeToMainEvents();
		addToCache();
	}

	/// <summary>
	/// Regaining focus resets a half-dragged button, because the release that would have ended the
	/// live swipe may never arrive.
	/// </summary>
	void OnApplicationFocus(bool isFocussed){
		if(isFocussed){
			transform.localPosition = originalPosition;
			bar.gameObject.SetActive(false);
		}
	}

	private void addToCache(){
		if(functionButtons == null){
			functionButtons = new Dictionary<TouchDirection, FunctionButton>(4);
		}
		functionButtons[direction] = this;
	}

	/// <summary>
	/// Both success entries are keyed by the transform's instance ID, which doSuccessAnimation
	/// passes to stopAnimation; it also overwrites the position entry's target with the current
	/// center before each run.
	/// </summary>
	private void initializeAnimationData(){
		successAnimation = new List<TransitionData>(2){
			new TransitionData(Vector3.zero, transform, transform.GetInstanceID(), TransitionTurnBackType.WITHANIMATION, Constants.centerDisplayFuntionButtonMutex, TransitionType.POSITION, 20f, 10f, TransitionCurve.Smooth),
			new TransitionData(Vector3.zero, transform, transform.GetInstanceID(), TransitionTurnBackType.WITHANIMATION, Constants.centerDisplayFuntionButtonMutex, TransitionType.SCALE, 20f, 10f, TransitionCurve.Smooth)
		};

		failAnimation = new List<TransitionData>(1){
			new TransitionData(failAnimationColor, backgroundImage, backgroundImage.GetInstanceID(), TransitionTurnBackType.WITHANIMATION, gameObject.name, 10f, 5f, TransitionCurve.Smooth)
		};

	}

	/// <summary>
	/// These six stay subscribed for the object's whole lifetime, and OnDestroy removes the same
	/// six.
	/// </summary>
	private void subscribeToMainEvents(){
		GameStateBroadcaster.gameSuccessful += onGameEnded;
		GameStateBroadcaster.gameFailure += onGameEnded;
		MovesDisplay.OnControlEnable += controlEnableHandler;
		GameSessionManager.OnLevelLoad += loadLevel;
		GameStateBroadcaster.screenLoaded += onScreenChanged;
		GameStateBroadcaster.gameStarted += handleGameStarted;
	}

	/// <summary>
	/// Static events keep references to this instance, so every handler is removed here; removing a
	/// delegate that was never added has no effect.
	/// </summary>
	void OnDestroy(){
		GameStateBroadcaster.gameSuccessful -= onGameEnded;
		GameStateBroadcaster.gameFailure -= onGameEnded;
		MovesDisplay.OnControlEnable -= controlEnableHandler;
		GameSessionManager.OnLevelLoad -= loadLevel;
		GameStateBroadcaster.screenLoaded -= onScreenChanged;
		GameStateBroadcaster.gameStarted -= handleGameStarted;
		unsubscribeFromGameEvents();
		removeSwipeHandlers();
	}

	#endregion

	#region unsubscription
	/// <summary>
	/// A new game starts with swipes off; they come back only through controlEnableHandler or a
	/// later enableSwipes call.
	/// </summary>
	private void handleGameStarted(){
		unsubscribeFromGameEvents();
		disableSwipes();
	}

	/// <summary>
	/// Public so other code can freeze input; it is also the gamePaused handler.
	/// </summary>
	public void disableSwipes(){
		if(subscribed){
			transform.localPosition = originalPosition;
			bar.gameObject.SetActive(false);
			removeSwipeHandlers();
			subscribed = false;
		}
	}

	/// <summary>
	/// Uses the field direction, which is the value enableSwipes passes to addSwipeHandlers, so the
	/// removed handlers match the added ones.
	/// </summary>
	private void removeSwipeHandlers(){
		switch(direction){
		case TouchDirection.Up:
			removeSwipeUpHandler();
			removeLiveSwipeUpHandler();
			break;
		case TouchDirection.Down:
			removeSwipeDownHandler();
			removeLiveSwipeDownHandler();
			break;
		case TouchDirection.Left:
			removeSwipeLeftHandler();
			removeLiveSwipeLeftHandler();
			break;
		case TouchDirection.Right:
			removeSwipeRightHandler();
			removeLiveSwipeRightHandler();
			break;
		}
		removeOnSwipeCancelledHandler();
	}

	/// <summary>
	/// The parameter hides the field of the same name; the only caller passes the field.
	/// </summary>
	private void addSwipeHandlers(TouchDirection direction){
		switch(direction){
		case TouchDirection.Up:
			addSwipeUpHandler();
			addLiveSwipeUpHandler();
			break;
		case TouchDirection.Down:
			addSwipeDownHandler();
			addLiveSwipeDownHandler();
			break;
		case TouchDirection.Left:
			addSwipeLeftHandler();
			addLiveSwipeLeftHandler();
			break;
		case TouchDirection.Right:
			addSwipeRightHandler();
			addLiveSwipeRightHandler();
			break;
		}
		addOnSwipeCancelledHandler();
	}

	/// <summary>
	/// forced is not used. Swipes are enabled here only when the tutorial flag holds, but pause and
	/// resume handlers are attached either way.
	/// </summary>
	private void controlEnableHandler(bool forced){
		if(FTEManager.instance.isTutorialLevelNotFirstTime){
			enableSwipes();
		}
		subscribeToGameEvents();
	}

	private void subscribeToGameEvents(){
		GameStateBroadcaster.gamePaused += disableSwipes;
		GameStateBroadcaster.gameResumed += enableSwipes;
	}

	private void unsubscribeFromGameEvents(){
		GameStateBroadcaster.gamePaused -= disableSwipes;
		GameStateBroadcaster.gameResumed -= enableSwipes;
	}

	/// <summary>
	/// Leaving the game screen also detaches the pause and resume handlers, so a resume raised
	/// elsewhere cannot turn swipes back on.
	/// </summary>
	private void onScreenChanged(MainCameraScreen screen){
		if(!screen.Equals(MainCameraScreen.GAME)){
			unsubscribeFromGameEvents();
			disableSwipes();
		}
	}

	/// <summary>
	/// Scale is reset as well, because a success animation may still be shrinking the button when
	/// the game ends.
	/// </summary>
	private void onGameEnded(){
		transform.localPosition = originalPosition;
		transform.localScale = originalScale;
		bar.gameObject.SetActive(false);
		unsubscribeFromGameEvents();
		disableSwipes();
	}
	#endregion

	#region subscription
	public void enableSwipes(){
		if(!subscribed){
			addSwipeHandlers(direction);
			subscribed = true;
		}
	}
	#endregion

	#region callbacks
	/// <summary>
	/// The four finished-swipe callbacks ignore their arguments; which event fired only decides
	/// that this button's function runs.
	/// </summary>
	private void swipeUpActionCall(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition){
		swipeActionCall();
	}

	private void swipeRightActionCall(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition){
		swipeActionCall();
	}

	private void swipeLeftActionCall(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition){
		swipeActionCall();
	}

	private void swipeDownActionCall(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition){
		swipeActionCall();
	}

	private void swipeLiveDownActionCall(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition){
		liveSwipeActionCall(initialPosition, currentPosition, TouchDirection.Down);
	}

	private void swipeLiveUpActionCall(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition){
		liveSwipeActionCall(initialPosition, currentPosition, TouchDirection.Up);
	}

	private void swipeLiveLeftActionCall(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition){
		liveSwipeActionCall(initialPosition, currentPosition, TouchDirection.Left);
	}

	private void swipeLiveRightActionCall(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition){
		liveSwipeActionCall(initialPosition, currentPosition, TouchDirection.Right);
	}

	/// <summary>
	/// Moves the button from its original spot toward the center in proportion to drag length, and
	/// places and scales the bar to cover the remaining gap.
	/// </summary>
	private void liveSwipeActionCall(Vector2 initialPosition, Vector2 currentPosition, TouchDirection direction){
        Vector3 initial,current;
        Vector3 center;
        center = transform.parent.InverseTransformPoint(centerNumber.transform.position);
        bar.gameObject.SetActive(true);

        bar.localRotation = Quaternion.Euler(0, 0, Helpers.getAngle(center, transform.localPosition));
        initial = Vector3.zero;
        // Dividing by twice the screen size makes a drag of one full screen height move the button
        // halfway. On a 1920-pixel-high screen, a 480-pixel drag gives 0.125, an eighth of the
        // way. Vector3.Lerp clamps the factor to 1, so the button never passes the center.
        float yFactor = (currentPosition.y - initialPosition.y) / (2*Screen.height);
        float xFactor = (currentPosition.x - initialPosition.x) / (2*Screen.width);
        // Only the drag length counts, not its sign.
        yFactor = yFactor < 0 ? -yFactor : yFactor;
        xFactor = xFactor < 0 ? -xFactor : xFactor;
        if(direction == TouchDirection.Down){
            initial = Vector3.Lerp(originalPosition, center, yFactor);
            // The bar sits 53.5% of the way from the moved button to the center.
            bar.localPosition = Vector3.Lerp(initial, center, 0.535f);
		}else if(direction == TouchDirection.Up){
            initial = Vector3.Lerp(originalPosition, center, yFactor);
            bar.localPosition = Vector3.Lerp(initial, center, 0.535f);
		}else if(direction == TouchDirection.Left){
            initial = Vector3.Lerp(originalPosition, center, xFactor);
            bar.localPosition = Vector3.Lerp(initial, center, 0.535f);
		}else if(direction == TouchDirection.Right){
            initial = Vector3.Lerp(originalPosition, center, xFactor);
            bar.localPosition = Vector3.Lerp(initial, center, 0.535f);
        }else{
            // Any other direction leaves the button's position and the bar's position and scale as
            // they were.
            return;
		}
        // The bar's x scale is the remaining gap divided by 3.5, so it shrinks to zero as the
        // button reaches the center.
        float distance = Vector3.Distance(initial, center)/3.5f;
        bar.localScale = new Vector3(distance,1,1);
        transform.localPosition = initial;
	}

	private void swipeCancelledActionCall(){
		transform.localPosition = originalPosition;
		bar.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only a UnityException counts as failure; any other exception from the function escapes to
	/// the code raising the swipe event. A result that crosses the limit is treated as failure and
	/// is never reported.
	/// </summary>
	private void swipeActionCall () {
		try{
			long processedValue = buttonTask(CenterDisplay.getCurrentNumber());
			if(isLimitCrossed(processedValue)){
				onFailure();
			}else{
				onSuccess(processedValue);
			}
		}catch(UnityException e){
			onFailure();
		}
	}

	private void loadLevel(GenericLevel currentLevel){
		if(currentLevel == null){
			Debug.LogError("currentLevel is null");
			return;
		}
		// The level supplies both the function and its label for this button's direction.
		buttonTask = currentLevel.getFunction(direction);
		showFunction(currentLevel.getLabel(direction));
	}

	private void showFunction(string function){
		numberText.text = function;
		// Shrinks the font in proportion to label length, with a floor at two thirds of the
		// original size. With an original length of 2 at size 60, "+100" gives 30, raised to the
		// floor of 40, while "-3" stays at 60.
		float fontSize = (originalTextLength * originalTextSize)/function.Length;
		float minSize = (originalTextSize * 2f)/3f;
		if(fontSize < minSize){
			fontSize = minSize;
		}
		// The cast truncates, so 40.9 becomes 40.
		numberText.fontSize = (int)fontSize;
	}

	#endregion

	#region controllers
	private void onSuccess(long newValue){
		GameSessionManager.invokeMathPerformed(newValue);
		StartCoroutine(doSuccessAnimation());
	}

	private void onFailure () {
		GameSessionManager.invokeMathPerformFailed();
		doFailAnimation();
	}
	#endregion


	#region animations
	/// <summary>
	/// The shared POP source gets the new pitch before it plays. Stopping the running animation and
	/// snapping back makes a quick second success restart from the original spot instead of
	/// mid-flight. The bar is turned toward the center and hidden 0.06 seconds later.
	/// </summary>
	private IEnumerator doSuccessAnimation(){
        if(pitch < 1.3f){
            pitch = pitch + pitchIncrement;
            StartCoroutine(decreasePitch());
        }
        SoundManager.instance.getSource(AudioEnum.POP).pitch = pitch;
        SoundManager.instance.playSound(AudioEnum.POP);
		TransitionHelper.instance.stopAnimation(transform.GetInstanceID());
		transform.localPosition = originalPosition;
		transform.localScale = originalScale;
		Vector3 resolvedPosition = transform.parent.InverseTransformPoint(centerNumber.transform.position);
		successAnimation[0].setTarget(resolvedPosition);
        bar.localRotation = Quaternion.Euler(0, 0, Helpers.getAngle(resolvedPosition, transform.localPosition));
		StartCoroutine(TransitionHelper.instance.doAnimations(successAnimation));
		yield return new WaitForSeconds(0.06f);
        bar.gameObject.SetActive(false);
	}

    /// <summary>
    /// Each call undoes one earlier raise; the check stops it from lowering the pitch once it is
    /// back at 1 or below.
    /// </summary>
    private IEnumerator decreasePitch() {
        yield return new WaitForSeconds(1.5f);
        if(pitch > 1)
            pitch = pitch - pitchIncrement;
    }

	/// <summary>
	/// Components are written on a 0–255 scale and divided down to Unity's 0–1 range.
	/// </summary>
	private static Color failAnimationColor = new Color(249/255f, 158/255f, 158/255f);
	/// <summary>
	/// Restoring the original color first means each fail flash starts from the base color, not
	/// from a tint left partway by an earlier flash.
	/// </summary>
	private void doFailAnimation(){
        SoundManager.instance.playSound(AudioEnum.POPREVERSE);
        transform.localPosition = originalPosition;
		TransitionHelper.instance.stopAnimation(backgroundImage.GetInstanceID(), TransitionType.COLOR);
		backgroundImage.color = originalBackgroundColor;
		StartCoroutine(TransitionHelper.instance.doAnimations(failAnimation));
        bar.gameObject.SetActive(false);
	}
	#endregion

	#region validation
	/// <summary>
	/// Both bounds are inclusive: with limit L, a result of exactly L or -L fails.
	/// </summary>
	private bool isLimitCrossed(long newValue){
		return newValue >= Constants.limit || newValue <= -Constants.limit;
	}
	#endregion

	#region handlers
	/// <summary>
	/// SwipeCancelled is not tied to a direction, so every subscribed button resets on any
	/// cancelled swipe.
	/// </summary>
	private void addOnSwipeCancelledHandler(){
		TouchTaskHandler.SwipeCancelled += swipeCancelledActionCall;
	}

	private void removeOnSwipeCancelledHandler(){
		TouchTaskHandler.SwipeCancelled -= swipeCancelledActionCall;
	}

	private void addSwipeUpHandler(){
		TouchTaskHandler.UpSwipe += swipeUpActionCall;
	}

	private void removeSwipeUpHandler(){
		TouchTaskHandler.UpSwipe -= swipeUpActionCall;
	}

	private void addLiveSwipeUpHandler(){
		TouchTaskHandler.UpLiveSwipe += swipeLiveUpActionCall;
	}

	private void removeLiveSwipeUpHandler(){
		TouchTaskHandler.UpLiveSwipe -= swipeLiveUpActionCall;
	}

	private void addSwipeDownHandler(){
		TouchTaskHandler.DownSwipe += swipeDownActionCall;
	}

	private void removeSwipeDownHandler(){
		TouchTaskHandler.DownSwipe -= swipeDownActionCall;
	}

	private void addLiveSwipeDownHandler(){
		TouchTaskHandler.DownLiveSwipe += swipeLiveDownActionCall;
	}

	private void removeLiveSwipeDownHandler(){
		TouchTaskHandler.DownLiveSwipe -= swipeLiveDownActionCall;
	}

	private void addSwipeLeftHandler(){
		TouchTaskHandler.LeftSwipe += swipeLeftActionCall;
	}

	private void removeSwipeLeftHandler(){
		TouchTaskHandler.LeftSwipe -= swipeLeftActionCall;
	}

	private void addLiveSwipeLeftHandler(){
		TouchTaskHandler.LeftLiveSwipe += swipeLiveLeftActionCall;
	}

	private void removeLiveSwipeLeftHandler(){
		TouchTaskHandler.LeftLiveSwipe -= swipeLiveLeftActionCall;
	}

	private void addSwipeRightHandler(){
		TouchTaskHandler.RightSwipe += swipeRightActionCall;
	}

	private void removeSwipeRightHandler(){
		TouchTaskHandler.RightSwipe -= swipeRightActionCall;
	}

	private void addLiveSwipeRightHandler(){
		TouchTaskHandler.RightLiveSwipe += swipeLiveRightActionCall;
	}

	private void removeLiveSwipeRightHandler(){
		TouchTaskHandler.RightLiveSwipe -= swipeLiveRightActionCall;
	}
	#endregion

}
