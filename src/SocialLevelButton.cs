/*
 * Shows one social level on the social screen. The level stays locked until the bool stored under
 * keyToUnlock is true, and it shows up to three earned stars. A click while unlocked makes the
 * level current, loads the game screen and opens the level-info pop-up. Its state is refreshed in
 * Start, whenever the social screen loads, and when checkLevelState is called from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SocialLevelButton : MonoBehaviour {

	public DataKey keyToUnlock;
	public int levelNumber;
	public GameObject starsParent;
	public GameObject lockedObject;
	private List<Image> stars;
	string levelID;
	GenericLevel level;
	static Color disabledColor = new Color(0.6f, 0.6f, 0.6f);

	void Start() {
		levelID = LevelType.SOCIAL + "_" + levelNumber;
		level = GenericLevel.getLevel(levelID);
		stars = new List<Image>(3);
		// Star images come from children tagged with Constants.activeTag; setStars assumes at
		// least three.
		List<GameObject> gameObjects = Helpers.getGameObjectsWithTag(gameObject, Constants.activeTag);
		foreach (GameObject g in gameObjects) {
			stars.Add(g.GetComponent(typeof(Image)) as Image);
		}
		// The unlock flag is loaded before checkLevelState reads it.
		DataManager.instance.loadBoolData(keyToUnlock);
		checkLevelState();
		GameStateBroadcaster.screenLoaded += onScreenChanged;
	}

	void OnDestroy() {
		GameStateBroadcaster.screenLoaded -= onScreenChanged;
	}

	void onScreenChanged(MainCameraScreen screen) {
		if (screen.Equals(MainCameraScreen.SOCIAL)) {
			checkLevelState();
		}
	}

	public void checkLevelState() {
		bool state = DataManager.instance.getData<bool>(keyToUnlock);
		lockedObject.SetActive(!state);
		starsParent.SetActive(state);
		setStars(level.getMaxStarsEarnt());
	}

	public void onClick() {
		// Clicks while locked or away from the social screen are ignored.
		if (!lockedObject.activeSelf && MainCamera.getScreen().Equals(MainCameraScreen.SOCIAL)) {
			loadLevel();
		}
	}

	private void setStars(int stars) {
		// Example: with 2 stars earned, stars 0 and 1 turn white and star 2 grey.
		for (int i = 0; i < 3; i++) {
			if (i < stars) {
				this.stars[i].color = Color.white;
			} else {
				this.stars[i].color = disabledColor; 
			}
		}
	}

	private void loadLevel() {
		//Load Game
		GenericLevel.setCurrentLevelID(levelID);
		GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.GAME);
		PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true, false);
	}
}
