/*
 * Moves from the current level to the previous one. The button is enabled only when a previous
 * level exists and is unlocked. A click logs the navigation to Google Analytics and, unless a
 * rating prompt takes over, plays a camera preview into that level and reopens the level-info
 * pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PreviousButton : MonoBehaviour {

	public Button previousButton;
	string levelID;

	void OnEnable () {
		levelID = GenericLevel.getPreviousLevel(GenericLevel.getCurrentLevelID());
		// A null ID means there is no previous level, and the button is disabled.
		if (levelID != null) {
			setState(!GenericLevel.IsLocked(levelID));
		} else {
			setState(levelID != null);
		}
	}

	public void onClick() {
		reportToGA();
		loadLevel();
	}

	private void setState(bool state) {
		previousButton.interactable = state;
	}

	private void reportToGA() {
		GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.PREVIOUS, true);
	}

	private void loadLevel() {
		// If the rating check renders its prompt, the level does not change on this click.
		if (!RatingHelper.instance.triggerCheckAndRender(false)) {
			StartCoroutine(previewAndLoad());
		}
	}

	private IEnumerator previewAndLoad() {
		string currentLevelID = GenericLevel.getCurrentLevelID();
		GenericLevel.setCurrentLevelID(levelID);
		// The ancestor four levels up is hidden at zero scale while the camera animates between
		// the two levels, then restored.
		transform.parent.parent.parent.parent.localScale = Vector3.zero;
		yield return StartCoroutine(MainCamera.instance.previewLevelAnimate(currentLevelID, levelID));
		transform.parent.parent.parent.parent.localScale = Vector3.one;
		PopUpRenderer.instance.destroyPopUp(transform.parent.parent.name, false);
		PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true, false);
		GenericLevel level = GenericLevel.getLevel(levelID);	
		LevelType levelType = level.getLevelType();
		int levelNumber = level.getLevelNumber();
		// Without the premium item, an interstitial ad shows on daily levels 0 and 2 and on free
		// levels above 35 that are divisible by 4, such as 36, 40 and 44.
		if (!DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID)) {
			if ((levelType.Equals(LevelType.DAILY) && (levelNumber == 0 || levelNumber == 2))
			    || (levelType.Equals(LevelType.FREE) && levelNumber > 35 && levelNumber % 4 == 0)) {
				AdManager.instance.showAd(AdManager.AdType.Interstitial);
			}
		}
	}
}
