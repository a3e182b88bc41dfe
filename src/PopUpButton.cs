/*
 * Opens a pop-up chosen in the Inspector by enum value, using that value as an index into the
 * pop-up instance names from SerializableGO. Opening the Stats pop-up also starts the player-level
 * UI coroutine.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUpButton : MonoBehaviour {

	protected List<string> popUpNameStrings;
	public popUpNames popUpName;
	public bool withBackground = true;
	public bool pauseGame = true;

	public enum popUpNames {
		MenuPopUp, 
		StorePopUp, 
		GameWinPopUp, 
		GameLostPopUp, 
		BuyUndosPopUp, 
		ConfirmLikePopUp, 
		ConfirmSharePopUp, 
		PremiumLockedPopUp, 
		RatePopUp, 
		ConfirmTweetPopUp,
		StatsPopUp,
		OthersPopUp,
		LanguagePopUp,
		IntroScreenPopUp,
		SocialIntroPopUp,
		LevelInfoPopUp,
		BonusLevelPopUp,
		DailyPremiumPopUp,
		InternetPopUp,
		HintRetryPopUp,
		StarsNeededPopUp
	}
	
	protected virtual void Awake() {
		if (popUpNameStrings == null) {
			popUpNameStrings = SerializableGO.getPopUpInstanceNames();
		}
		// The enum order must line up with the name list, and onClick's lookup needs the value to
		// be below the list's count; a larger value is only logged as an error here.
		if ((int)popUpName > popUpNameStrings.Count - 1) {
			Debug.LogError("popUpName is out of bounds in PopupButton " + popUpName.ToString() + " name " + gameObject.name, gameObject);
		}
	}

	public virtual void onClick() {
		PopUpRenderer.instance.renderPopUp(popUpNameStrings[(int)popUpName], withBackground, true, pauseGame);
		if (popUpName.Equals(popUpNames.StatsPopUp)) {
			StartCoroutine(PlayerLevelUIManager.instance.showPlayerUIObject ());
		}
	}
}
