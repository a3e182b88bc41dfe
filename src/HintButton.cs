/*
 * Runs the in-game hint button. It shows how many hints remain (undo currency minus undos spent)
 * and, on click, asks AStarPathFinder for the next direction from the current number and level.
 * When a direction comes back it spends one hint and shows a swipe arrow until the player's next
 * move succeeds or fails. With no hints left, a click opens the buy popup instead. The button is
 * disabled at game start and re-enabled with controls, and when the timer drops below 20 an arrow
 * is nudged for about four seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

	public class HintButton : MonoBehaviour {

	#region structure
	public Button hintButton;
	public GameObject swipeObject;
	public Text hintText;
	public Image image;
	public Transform arrow;
	int hintCount;
	/// <summary>
	/// True from a click until the pathfinder's callback arrives, so repeated taps cannot start a
	/// second search.
	/// </summary>
	bool isCalculating;
	ColorBlock colorBlock;
	List<TransitionData> transitionData;
	Coroutine animationRoutine;
	/// <summary>
	/// Keeps the arrow loop running; cleared by game end, leaving the game screen, game start or a
	/// click.
	/// </summary>
	bool toAnimate;
	#endregion

	#region control
	void Start(){
		GameStateBroadcaster.gameStarted += handleGameStarted;
		GameStateBroadcaster.gameSuccessful += handleGameSuccessful;
		GameStateBroadcaster.gameFailure += handleGameFailure;
		GameStateBroadcaster.screenUnloaded += handleScreenUnloaded;
		MovesDisplay.OnControlEnable += handleOnControlEnable;
		PlayerStat.onStatChanged += handleOnStatChanged;
		DataStore.balancesChanged += handleBalancesChanged;
		colorBlock = hintButton.colors;
		transitionData = new List<TransitionData>(1){
			new TransitionData(new Vector3(0.7f, 0.5f, 1), arrow, arrow.GetInstanceID(), TransitionTurnBackType.WITHANIMATION, arrow.GetInstanceID().ToString(), TransitionType.POSITION, 4f, 4f, TransitionCurve.Smooth)
		};
	}

	private void handleOnStatChanged(PlayerStat stat, PlayerStat.PlayerStatState? statState){
		// Fires on every stat change, so the toAnimate check keeps a falling timer from restarting
		// the arrow each tick; it triggers only while the time is between 0 and 20 exclusive and
		// hints remain.
		if(stat.getKey().Equals(PlayerStatKey.PLAYER_TIME) && stat.getValue() < 20 && stat.getValue() > 0 && !toAnimate && hintCount > 0){
			if(animationRoutine != null)
				StopCoroutine(animationRoutine);
			toAnimate = true;
			animationRoutine = StartCoroutine(animate());
		}
	}

	private void handleOnControlEnable(bool forced){
		hintButton.interactable = true;
	}

	private void handleScreenUnloaded(MainCameraScreen screen){
		if(screen.Equals(MainCameraScreen.GAME)){
			swipeObject.SetActive(false);
			toAnimate = false;
		}
	}

	private void handleGameFailure(){
		swipeObject.SetActive(false);
		toAnimate = false;
	}

	private void handleGameSuccessful(){
		swipeObject.SetActive(false);
		toAnimate = false;
	}

	private void handleBalancesChanged(){
		// Clamped at zero, so 5 bought and 7 spent shows 0.
		hintCount = Math.Max(0, (int)DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID) - (int)DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID));
		hintText.text = hintCount.ToString();
		checkAndSetHintButtonState();
	}

	private void handleGameStarted(){
		hintCount = (int)DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID) - (int)DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID);
		if(hintCount < 0){
			Debug.LogError("undos have less than undos spent " + hintCount);
			hintCount = 0;
		}
		
		hintText.text = hintCount.ToString();
		// Stays disabled until handleOnControlEnable turns it back on.
		hintButton.interactable = false;
		toAnimate = false;
	}
	#endregion

	#region painting
	private void checkAndSetHintButtonState(){
		if(hintCount > 0){
			colorBlock.normalColor = Color.white;
			hintButton.colors = colorBlock;
		}else{
			colorBlock.normalColor = Color.grey;
			hintButton.colors = colorBlock;
		}
	}
	#endregion

	#region button handler
	public void onClick(){
		// An active swipe object means a hint is already on screen and not yet used, so another
		// click does nothing.
		if(!isCalculating && !swipeObject.activeInHierarchy){
			toAnimate = false;
			isCalculating = true;
			if(hintCount > 0){
				// The player's move count is passed as the last argument; the result arrives later
				// through hintProcessingDone.
				AStarPathFinder.calculateDirection(CenterDisplay.getCurrentNumber(), 
				                                   GenericLevel.getCurrentLevel(), 
				                                   hintProcessingDone,
				                                   (int)PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_MOVES).getValue());
			}else{
				PopUpRenderer.instance.renderPopUp(Constants.buyUndos, true, true, true);
				isCalculating = false;
			}
		}
	}
	#endregion

	#region processing
	private void hintProcessingDone(TouchDirection direction){
		isCalculating = false;
		hintChanged(direction);
	}
	#endregion

	#region preview
	private void previewSwipeDirection(TouchDirection direction){
		// These subscriptions last for one move only: swipeCallBack removes both and hides the
		// arrow on the next success or failure.
		GameSessionManager.onMathPerformed += swipeCallBack;
		GameSessionManager.onMathPerformFailed += swipeCallBackFail;
		swipeObject.transform.rotation = Quaternion.Euler(FTEManager.instance.directionVectors[direction]);
		swipeObject.SetActive(true);
	}

	private void swipeCallBack(long value){
		GameSessionManager.onMathPerformed -= swipeCallBack;
		GameSessionManager.onMathPerformFailed -= swipeCallBackFail;
		swipeObject.SetActive(false);
	}

	private void swipeCallBackFail(){
		// The value is ignored by swipeCallBack, so -1 only satisfies its signature.
		swipeCallBack(-1);
	}
	#endregion


	#region attribute changer
	private void hintChanged (TouchDirection direction) {
		// A hint is spent only when a direction is found; None shows the retry popup and costs
		// nothing.
		if(direction != TouchDirection.None){
			previewSwipeDirection(direction);
			DataStore.instance.giveItem(DataKey.UNDOS_SPENT_ID, 1);
			hintCount = (int)DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID) - (int)DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID);
			
			if(hintCount < 0){
				hintCount = 0;
				Debug.LogError("Hint Count below 0 have:" + (int)DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID) + " spent:" + (int)DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID));
			}

			hintText.text = hintCount.ToString();
			checkAndSetHintButtonState();
		}else{
			PopUpRenderer.instance.renderPopUp(Constants.hintRetry, false, true, false);
		}
	}
	#endregion
	/// <summary>
	/// Each pass waits for the arrow transition to finish, so the loop stops at the first pass
	/// boundary after four seconds of level time or after toAnimate is cleared.
	/// </summary>
	private IEnumerator animate(){
		arrow.localPosition = Vector3.one;
		arrow.gameObject.SetActive(true);
		
		float time = Time.timeSinceLevelLoad;
		while(toAnimate){
			if(Time.timeSinceLevelLoad - time > 4f)
				break;
			yield return StartCoroutine(TransitionHelper.instance.doAnimations(transitionData));
		}
		
		arrow.gameObject.SetActive(false);
	}
}
