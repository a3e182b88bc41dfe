/*
 * Drives one level-select button. Awake builds the button's level key, looks up the level data,
 * gathers the tagged star images, caches the button's position and subscribes to data-store
 * events. updateState locks or unlocks the button from the star balance or the premium lock, and
 * setLocked or setLockedPremium then toggles the overlays and recolours the stars. A click goes
 * through onClicked, which either shows a premium or stars-needed pop-up or calls loadLevel.
 * loadLevel records the current level and starts waitAndStartLoadLevel, which waits for every
 * pop-up to close before switching to the game screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

/**
 * This class is used for functionality of level buttons.
 * It populates levelID into the level button from level id.
 * Sets up the start level GameObject with level info.
 */
public class LevelButton : MonoBehaviour {
    
    public int levelNumber;
    public LevelType levelType;
    public GameObject lockedObject;
    public GameObject lockedPremiumObject;
    public GameObject starsParent;
    public Text starsToUnlock;
    public Image background;
    public Text levelText;
    public Text levelNumberText;

    private string levelID;
    private List<Image> stars;
    private GenericLevel level;
    private bool isLocked;
    private bool isLockedPremium;
    /// <summary>
    /// Static and shared by all buttons, it maps each level key to the world position of its
    /// button; a later Awake with the same key overwrites the entry.
    /// </summary>
    public static Dictionary<string, Vector3> levelToPosition = new Dictionary<string, Vector3>();

    /// <summary>
    /// Grey tint for stars not yet earned.
    /// </summary>
    private static Color disabledColor = new Color(0.6f, 0.6f, 0.6f);

    /*
     * Sets the levelID from the level type and number and subscribes to data changes.
     */
    void Awake () {
        // The key is built from the inspector values before levelType is overwritten from the
        // level data, so type FREE with number 12 gives "FREE_12"; the same key is used for the
        // lookup, event filtering and the position cache.
        levelID = levelType + "_" + levelNumber;
        level = GenericLevel.getLevel(levelID);
        if(level != null) {
            levelType = level.getLevelType();
        }
        // Only daily buttons take their texts from level data; other buttons keep their inspector
        // texts.
        if(levelType.Equals(LevelType.DAILY))
        {
            updateLevelTexts();
        }
        stars = new List<Image> (3);
        // setStars later indexes three entries, so at least three tagged images must be found
        // under this object.
        List<GameObject> allstars = Helpers.getGameObjectsWithTag(gameObject, Constants.activeTag, true);
        foreach (GameObject star in allstars) {
            stars.Add(star.GetComponent(typeof(Image)) as Image);
        }
        // Level data changes refresh the stars, while initialization and balance changes re-check
        // the lock.
        DataStore.levelDataChanged += handleLevelDataChanged;
        DataStore.initialized += updateState;
        DataStore.balancesChanged += updateState;
        if(level != null) {
            starsToUnlock.text = level.getStarsToUnlock().ToString();
        }
        addToPositionCache();
    }

    private void addToPositionCache()
    {
        if(null == levelToPosition)//to account for the cache being cleared because of app being closed and level preview screen opening
        {
            levelToPosition = new Dictionary<string, Vector3>();
        }
        levelToPosition[levelID] = transform.position;
    }

    private void updateLevelTexts()
    {
        if (level != null)
        {
            // The date entry is split on hyphens: part 1, upper-cased, becomes the level text and
            // part 0 the number text, so "5-mar" shows "MAR" and "5"; a date without a hyphen
            // throws here.
            string date = level.getAdditionalMap()["date"] as string;
            string[] dateStrings = date.Split(new string[] { "-" }, System.StringSplitOptions.None);
            levelText.text = dateStrings[1].ToUpper();
            levelNumberText.text = dateStrings[0];
        }
    }

    private void handleLevelDataChanged(string levelID)
    {
        // Every button receives the changed level's key, and only the button with the matching key
        // reacts.
        if(this.levelID.Equals(levelID))
        {
            if (levelType.Equals(LevelType.DAILY))
            {
                // Daily level data is fetched again so the date texts reflect the changed entry.
                level = GenericLevel.getLevel(levelID);
                updateLevelTexts();
            }
            updateState();
            setStars(level.getMaxStarsEarnt());
        }
    }

    private void setStars(int stars)
    {
        // Colours the first three star images by count: stars=2 turns images 0 and 1 white and
        // image 2 grey; values above 3 light all three, and zero or less lights none.
        for (int i = 0; i < 3; i++)
        {
            if (i < stars)
            {
                this.stars[i].color = Color.white;
            }
            else
            {
                this.stars[i].color = disabledColor;
            }
        }
    }

    /*
     * Disables all children stars when level is locked
     */
    private void setStarsState(bool locked)
    {
        starsParent.SetActive(!locked);
    }

    /*
     * Disables all number and name Text if locked, enables otherwise.
     */
    private void setLevelImagesState(bool locked) {
        levelNumberText.enabled = !locked;
        levelText.enabled = !locked;
        background.enabled = !locked;
    }

    /*
     * Loads Level on click.
     */
    public void onClicked () {
        // The premium flag is checked first and keeps the premium pop-up even when
        // setLockedPremium displays the button as open.
        if(isLockedPremium) {
            GenericLevel.setCurrentLevelID(levelID);
            PopUpRenderer.instance.renderPopUp(Constants.dailyPremium, true, true, true);
        }
        else {
            if(levelType.Equals(LevelType.DAILY)) {
                // Daily levels 1 and 3 ignore the star lock and require the premium license
                // instead.
                if(levelNumber == 1 || levelNumber == 3) {
                    if(!DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID)) {
                        GenericLevel.setCurrentLevelID(levelID);
                        PopUpRenderer.instance.renderPopUp(Constants.dailyPremium, true, true, true);
                    }
                    else {
                        loadLevel();
                    }
                }
                else {
                    if(!isLocked) {
                        loadLevel();
                    }
                    else {
                        // The stars-needed pop-up is shown only when the top of the pop-up stack
                        // is not already one, so repeated taps do not stack copies.
                        if((PopUpRenderer.instance.popUps.Count == 0)
                           || !PopUpRenderer.instance.popUps.Peek().name.StartsWith(Constants.starsNeeded)) {
                            StarsNeededTextUpdater.starsNeeded = starsToUnlock.text;
                            PopUpRenderer.instance.renderPopUp(Constants.starsNeeded, false, true, false);
                        }
                    }
                }
            }
            else {
                if(!isLocked) {
                    loadLevel();
                }
                else {
                    if((PopUpRenderer.instance.popUps.Count == 0)
                        || !PopUpRenderer.instance.popUps.Peek().name.StartsWith(Constants.starsNeeded)) {
                        StarsNeededTextUpdater.starsNeeded = starsToUnlock.text;
                        PopUpRenderer.instance.renderPopUp(Constants.starsNeeded, false, true, false);
                    }
                }
            }
        }
    }

    private void loadLevel() {
        if(levelType.Equals(LevelType.DAILY)) {
            // A daily level whose data could not be loaded shows the internet pop-up instead of
            // starting.
            if(level == null) {
                PopUpRenderer.instance.renderPopUp(Constants.internet, false, false, false);
            }
            else {
                GenericLevel.setCurrentLevelID(levelID);
                StartCoroutine(waitAndStartLoadLevel(levelNumber, levelType));
            }
        }
        else {
            GenericLevel.setCurrentLevelID(levelID);
            StartCoroutine(waitAndStartLoadLevel(levelNumber, levelType));
        }
    }

    public IEnumerator waitAndStartLoadLevel(int levelNumber, LevelType levelType)
    {
        //wait for loading screen to leave
        while(PopUpRenderer.instance.popUps.Count >= 1)
        {
            // Polls every 0.3 seconds until the pop-up stack is empty, so the game screen is
            // announced only after the loading screen and other pop-ups are gone.
            yield return new WaitForSeconds(0.3f);
        }
        GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.GAME);
        // Free level 0, while FTEManager's flag is false, starts the game at once and skips the
        // level info pop-up.
        if (!FTEManager.instance.isTutorialLevelNotFirstTime 
            && levelNumber == 0 
            && levelType.Equals(LevelType.FREE)) {
            GameStateBroadcaster.invokeGameStartedTrigger();
        }
        else {
            PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true, false);
            //ad stuff
            if(!DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID))
            {
                // Without the premium license, an interstitial follows daily levels 0 and 2 and
                // free levels above 35 that are multiples of 4, such as 36, 40 and 44.
                if ((levelType.Equals(LevelType.DAILY) && (levelNumber == 0 || levelNumber == 2))
                    || (levelType.Equals(LevelType.FREE) && levelNumber > 35 && (levelNumber % 4) == 0))
                {
                    AdManager.instance.showAd(AdManager.AdType.Interstitial);
                }
            }
            //ad stuff end
        }
    }

    private void setLocked(bool locked) {
        isLocked = locked;
        lockedObject.SetActive(locked);
        setStarsState(locked);
        setStars(level.getMaxStarsEarnt());
    }

    private void setLockedPremium(bool locked) {
        // The field keeps the real lock state for onClicked, while the parameter, possibly cleared
        // below, only controls what is displayed.
        isLockedPremium = locked;
        //This if will show the level as open if it was played at least once. We want people to feel that they have not "completed"
        //The level yet. So it goes back to locked state if they fail.
        if(level.getReplayCount() > 0) {
            locked = false;
        }
        lockedPremiumObject.SetActive(locked);
        setStarsState(locked);
        setStars(level.getMaxStarsEarnt());
    }

    /*
     * Locks or unlocks the button depending on the star balance, or on the premium state for premium levels.
     * If currencies cannot be fetched, an error is logged.
    */
    private void updateState() {
        try {
            // A daily button without level data matches neither branch and keeps its current
            // state.
            if(levelType.Equals(LevelType.FREE) || levelType.Equals(LevelType.PACK1) 
               || (levelType.Equals(LevelType.DAILY) && level != null)) {
                int currentStarBalance = ((int) DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
                // The button unlocks when the balance reaches the requirement: with 30 required, a
                // balance of 30 opens it and 29 keeps it locked.
                if(level.getStarsToUnlock() <= currentStarBalance) {
                    setLocked(false);
                }
                else {
                    setLocked(true);
                }
            }
            else if(levelType.Equals(LevelType.PREMIUM)) {
                setLockedPremium(GenericLevel.IsLockedPremium(levelID));
            }
        }
        catch(System.ArgumentOutOfRangeException) {
            // An ArgumentOutOfRangeException raised anywhere in the block is logged here instead
            // of propagating to the event that called updateState.
            Debug.LogError("Currencies Not loaded. Problem with soomla initialization");
        }
    }
}
