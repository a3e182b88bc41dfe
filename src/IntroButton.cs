/*
 * Keeps the intro button disabled from game start until controls are enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroButton : MonoBehaviour {
	public Button introButton;

	void Start(){
		GameStateBroadcaster.gameStarted += handleGameStarted;
		MovesDisplay.OnControlEnable += handleOnControlEnable;
	}

	private void handleOnControlEnable(bool forced){
		introButton.interactable = true;
	}

	private void handleGameStarted(){
		introButton.interactable = false;
	}
}
