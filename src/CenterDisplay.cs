/*
 * Shows the game's current number at the center of the screen and animates it. It fits the text
 * size to the digit count, scales an orbit by how far the number is from the target, and plays a
 * flash on every new value and a move to the middle on a win. Only the first instance subscribes
 * to session, game-state and control events in Start, and it unsubscribes in OnDestroy. A level
 * load sets the starting and target numbers and redraws the display. Each math result updates the
 * number, checks for a win, re-emits the value and flashes. Game-state events stop the revolve and
 * finish coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CenterDisplay : MonoBehaviour {

	public static readonly float finalAnimationSize = 1.3f; 
	public static readonly Vector3 finalSizeVector = new Vector3(finalAnimationSize,finalAnimationSize,0); 
	public static readonly float alphaDegradeRate = 0.1f;
	public static readonly float sizeIncrementRate = 0.02f;
	public static readonly float animationTimeDelay = 0.02f;
	public static CenterDisplay instance ;
	/// <summary>
	/// Static, so getCurrentNumber can read the value without the instance.
	/// </summary>
	private static long currentNumber,finalNumber;
	public Image background;
	public Text centerText;

	private Color originalBackgroundColor;
	private Vector3 originalScale;
	private Vector3 originalPosition;
	List<TransitionData>  successAnimation;
	List<TransitionData>  finishAnimation;
	List<TransitionData>  orbitSizeAnimation;
	private float originalTextSize;
	/// <summary>
	/// Baseline digit count for displayText: text that is longer than this gets a proportionally
	/// smaller font.
	/// </summary>
	private int originalTextLength;

	public Transform orbitTransform;
	public float speed;

	bool doAnimate = true;

	Coroutine revolveAnimationRoutine;
	Coroutine finishAnimationRoutine;
	Coroutine orbitAnimationRoutine;

	// Use this for initialization
	void Start () {
		// Later instances skip this block, so they get no event handlers, no cached originals and
		// no animation lists.
		if (instance == null) {
			instance = this; 
			GameSessionManager.OnLevelLoad+= loadLevel;
			GameSessionManager.onMathPerformed += onMathPerformedInvoker;
			GameStateBroadcaster.gameStarted+=handleGameStarted;
			GameStateBroadcaster.gameFailure+=handleGameStarted;
			GameStateBroadcaster.gameSuccessful+=handleGameStarted;
			GameStateBroadcaster.screenUnloaded += handleScreenUnloaded;
			MovesDisplay.OnControlEnable += handleOnControlEnable;
			originalBackgroundColor = background.color;
			originalScale = transform.localScale;
			originalTextSize = centerText.fontSize;
			originalTextLength = centerText.text.Length;
			originalPosition = transform.localPosition;
			initializeAnimationData();
		}
	} 

	void OnDestroy () {
		if (instance == this) {
			instance = null;
			GameSessionManager.OnLevelLoad-= loadLevel;
			GameSessionManager.onMathPerformed -= onMathPerformedInvoker;
			GameStateBroadcaster.gameStarted-=handleGameStarted;
			GameStateBroadcaster.gameFailure-=handleGameStarted;
			GameStateBroadcaster.gameSuccessful-=handleGameStarted;
			GameStateBroadcaster.screenUnloaded -= handleScreenUnloaded;
			MovesDisplay.OnControlEnable -= handleOnControlEnable;
		}
	}

	private void handleScreenUnloaded(MainCameraScreen screen){
		if(screen.Equals(MainCameraScreen.GAME)){
			handleGameStarted();
		}
	}

	/// <summary>
	/// Shared by start, failure, success and leaving the GAME screen. The orbit and flash
	/// coroutines keep running.
	/// </summary>
	private void handleGameStarted(){
		if(revolveAnimationRoutine!=null){
			StopCoroutine(revolveAnimationRoutine);
			revolveAnimationRoutine=null;
		}
		if(finishAnimationRoutine!=null){
			StopCoroutine(finishAnimationRoutine);
			finishAnimationRoutine=null;
		}
	}

	/// <summary>
	/// These lists are built once and reused. refreshOrbit changes the orbit entry's target in
	/// place. The success entries turn the background green and scale this transform to 1.3, then
	/// animate both back.
	/// </summary>
	void initializeAnimationData(){
		successAnimation = new List<TransitionData>{
			new TransitionData(Color.green,background,background.GetInstanceID(),TransitionTurnBackType.WITHANIMATION,background.GetInstanceID().ToString(),20.0f,10.0f,TransitionCurve.Smooth),
			new TransitionData(finalSizeVector, transform, background.GetInstanceID(), TransitionTurnBackType.WITHANIMATION, background.GetInstanceID().ToString(), TransitionType.SCALE, 10.0f, 10.0f, TransitionCurve.Smooth)
			};
		finishAnimation = new List<TransitionData>{
			new TransitionData(Vector3.zero, transform, transform.GetInstanceID(),TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(),TransitionType.POSITION, 3.0f, 10.0f, TransitionCurve.Smooth)
		};
		orbitSizeAnimation = new List<TransitionData>{
			new TransitionData(Vector3.zero, orbitTransform, orbitTransform.GetInstanceID(),TransitionTurnBackType.NONE, orbitTransform.GetInstanceID().ToString(), TransitionType.SCALE, 10.0f, 10.0f, TransitionCurve.Smooth)
		};
	}

	private void handleOnControlEnable(bool forced){
		if(FTEManager.instance.isTutorialLevelNotFirstTime){
			revolve();
		}
	}

	public void revolve(){
		stopRevolve();
		revolveAnimationRoutine = StartCoroutine(doRevolution());
	}

	/// <summary>
	/// The field is not cleared here, because revolve assigns a new routine straight after.
	/// </summary>
	public void stopRevolve(){
		if(revolveAnimationRoutine!=null){
			StopCoroutine(revolveAnimationRoutine);
		}
	}
	IEnumerator doRevolution() {
		// The 1.5 s offset sets the starting angle to -1.5 rad. The display then circles at radius
		// 1.5 and one radian per second.
		float cachedTime = Time.timeSinceLevelLoad+1.5f;
		while (doAnimate){
			float x = Mathf.Cos(Time.timeSinceLevelLoad-cachedTime) * 1.5f;
			float y = Mathf.Sin(Time.timeSinceLevelLoad-cachedTime) * 1.5f;
			transform.localPosition = new Vector3(x, y, 0);
			yield return null;
		}
	}

	void loadLevel(GenericLevel currentLevel){
		// This runs before the null check, so even a failed load halts every coroutine. The finish
		// move is stopped by its id through TransitionHelper.
		StopAllCoroutines();
		TransitionHelper.instance.stopAnimation(finishAnimation[0].actionObjectId,TransitionType.POSITION);
		if (currentLevel == null) {
			Debug.LogError("currentLevel is null");
			return;		
		}
		currentNumber = currentLevel.getInitialNumber ();
		finalNumber = currentLevel.getFinalNumber ();
		resetPosition();
		displayText (currentNumber);
		refreshOrbit();
	}

	public void resetPosition(){
		transform.localPosition = originalPosition;
	}

	void onMathPerformedInvoker(long newValue){
		onMathPerformed(newValue);
	}

	void onMathPerformed(long newValue){
		// The win check runs before the re-emit, so the success trigger fires before listeners get
		// the new value.
		currentNumber = newValue;
		displayText (currentNumber);
		refreshOrbit();
		checkGameSuccessful ();
		GameSessionManager.invokeMathPerformedReEmit (newValue);
		doAnimation ();
	}

	void refreshOrbit(){
		// The absolute gap is capped at 20, which gives a scale from 0.5 to about 0.976. For
		// example, target 10 and current 3 give a gap of 7, so the scale is 0.5 + 7/42 ≈ 0.667.
		long diff = finalNumber - currentNumber;
		diff = diff<0?-diff:diff;
		diff = diff>20?20:diff;
		float mul = 0.5f + diff/42.0f;

		if(orbitAnimationRoutine!=null){
			StopCoroutine(orbitAnimationRoutine);
		}
		orbitSizeAnimation [0].setTarget(new Vector3 (mul,mul,1));
		orbitAnimationRoutine = StartCoroutine(animateOrbit ());
	}

	private IEnumerator animateOrbit(){
		yield return StartCoroutine(TransitionHelper.instance.doAnimations(orbitSizeAnimation));
	}

	void doAnimation(){
		// Stopping the background transitions and restoring the colour and scale restarts the
		// flash from its base state, even when math happens mid-flash.
		TransitionHelper.instance.stopAnimation(background.GetInstanceID());
		background.color = originalBackgroundColor;
		transform.localScale = originalScale;
		StartCoroutine (TransitionHelper.instance.doAnimations (successAnimation));
	}

	bool checkGameSuccessful(){
		if (finalNumber == currentNumber) {
			// Tracked so handleGameStarted can stop this move, which slides the display to local
			// position zero.
			finishAnimationRoutine = StartCoroutine (gameFinish());
			GameStateBroadcaster.invokeGameSuccessTrigger();
			return true;
		}
		return false;
	}

	IEnumerator gameFinish(){
		yield return StartCoroutine(TransitionHelper.instance.doAnimations (finishAnimation));	
	}

	void displayText(long number){
		string str = number.ToString ();
		// For example, a font size of 60 with an original length of 2 shows "1234" at size 30. If
		// the starting text was empty, the size becomes zero.
		float size = originalTextSize * originalTextLength / str.Length;
		centerText.text = str;
		centerText.fontSize =(int) size;
	}

	public static long getCurrentNumber(){
		return currentNumber;
	}
}
