/*
 * Runs the first-time guidance. Persisted completion flags decide which overlays, instruction
 * panels and guided swipes appear on the main menu, level pack, level select and social screens,
 * on the first free level and on the first bonus level. Awake loads the flags and subscribes. The
 * menu tour starts only when the camera's cloud event calls start, and the in-game guide starts
 * only when a game starts on the level whose ID joins LevelType.FREE with _0. Screen-loaded events
 * move the menu tour from overlay to overlay, and each overlay waits until MainCamera reports the
 * matching screen. The in-game guide walks four swipes in turn, sharing currentDirection and
 * directionFlags with the math callbacks, and each step's flag is written to DataManager when that
 * step is reached or finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FTEManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; later instances leave it alone and skip all setup and
    /// subscriptions.
    /// </summary>
    public static FTEManager instance;

    /// <summary>
    /// Euler angles per swipe direction, filled in Awake from the four swipe*Angle fields, so their
    /// values at that moment are the ones used; swipeGuide reads it to turn swipeObject, and None
    /// has no entry.
    /// </summary>
    public Dictionary<TouchDirection, Vector3> directionVectors;
    public GameObject upButton;
    public GameObject downButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject menuButton;
    public GameObject hintButton;
    public GameObject helpButton;

    public GameObject swipeObject;

    public GameObject mainMenuParadhe;
    public GameObject levelInfoParadhe;
    public GameObject levelPackParadhe;

    public GameObject menuScreenIntruction;
    public GameObject levelSelectInstruction;
    public GameObject levelPackInstruction;
    public GameObject bonusInstruction;

    public GameObject goButton;

    public CenterDisplay centerDisplay;

    /// <summary>
    /// Direction of the guide step in progress; swipeGuide disables this direction's button before
    /// switching to the next one, and swipeCallBack marks this direction's flag.
    /// </summary>
    private TouchDirection currentDirection;
    /// <summary>
    /// One entry per direction except None, all false until swipeCallBack sets the current one;
    /// swipeGuideTrigger clears it again after each step.
    /// </summary>
    private Dictionary<TouchDirection, bool> directionFlags;

    public Vector3 swipeRightAngle;
    public Vector3 swipeLeftAngle;
    public Vector3 swipeUpAngle;
    public Vector3 swipeDownAngle;

    private MainCamera mainCamera;

    /// <summary>
    /// Persisted completion flags, where true means that part of the guide is done; they are loaded
    /// in Awake and written in this class only through setPlayerPrefValue.
    /// </summary>
    private bool isMainMenuNotFirstTime;
    private bool isSocialNotFirstTime;
    private bool isLevelSelectNotFirstTime;
    private bool isGameNotFirstTime;
    public bool isTutorialLevelNotFirstTime;
    public bool isBonusLevelNotFirstTime;
    /// <summary>
    /// Public flags that nothing in this class sets; bonusLevelGuide polls them to show and then
    /// hide the bonus instruction.
    /// </summary>
    public bool toDisplayBonusInstruction;
    public bool instructionNumberButtonSwiped;

    private Array touchDirections;
    private NumberButton instructionNumberButton;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;

            // Cached before the initialize calls because initializeDirectionFlags loops over it;
            // setSwipesState uses it later as well.
            touchDirections = Enum.GetValues(typeof(TouchDirection));

            initializePlayerPrefValues();
            initializeDirectionVectors();
            initializeDirectionFlags();
            initializeOtherButtonScripts();
            GameStateBroadcaster.gameStarted += gameGuideTrigger;
            // start is a plain method, not Unity's Start: it runs only when MainCamera raises
            // cloudInitialized, so the menu tour waits for that event.
            MainCamera.cloudInitialized += start;
        }
    }

    private void initializePlayerPrefValues()
    {
        isMainMenuNotFirstTime = getFlag(DataKey.MAIN_MENU_NOT_FIRST_TIME);
        isSocialNotFirstTime = getFlag(DataKey.SOCIAL_NOT_FIRST_TIME);
        isLevelSelectNotFirstTime = getFlag(DataKey.LEVEL_SELECT_NOT_FIRST_TIME);
        isGameNotFirstTime = getFlag(DataKey.GAME_NOT_FIRST_TIME);
        isTutorialLevelNotFirstTime = getFlag(DataKey.TUTORIAL_NOT_FIRST_TIME);
        isBonusLevelNotFirstTime = getFlag(DataKey.BONUS_LEVEL_NOT_FIRST_TIME);
    }

    private void initializeDirectionVectors()
    {
        directionVectors = new Dictionary<TouchDirection, Vector3>(4);
        directionVectors.Add(TouchDirection.Down, swipeDownAngle);
        directionVectors.Add(TouchDirection.Up, swipeUpAngle);
        directionVectors.Add(TouchDirection.Left, swipeLeftAngle);
        directionVectors.Add(TouchDirection.Right, swipeRightAngle);
    }

    private void initializeDirectionFlags()
    {
        directionFlags = new Dictionary<TouchDirection, bool>(4);
        foreach (TouchDirection td in touchDirections)
        {
            // None is left out so the flags match the four directions that setSwipesState drives.
            if (td.Equals(TouchDirection.None))
                continue;
            directionFlags.Add(td, false);
        }
    }

    private void initializeOtherButtonScripts()
    {
        mainCamera = Camera.main.GetComponent(typeof(MainCamera)) as MainCamera;
    }

    private void start()
    {
        // The tour runs if any of the four menu-related flags is still false; each overlay inside
        // it checks its own flag, so parts already finished are not shown again.
        if (!isMainMenuNotFirstTime || !isLevelSelectNotFirstTime || !isSocialNotFirstTime || !isGameNotFirstTime)
        {
            StartCoroutine(mainMenuTutorial());
        }

        if (!isBonusLevelNotFirstTime)
        {
            // Subscribed only while the bonus guide is unfinished; handleBonusLevelEndTrigger
            // removes it.
            GameStateBroadcaster.bonusLevelStartTrigger += bonusLevelTutorialTrigger;
        }
    }

    /// <summary>
    /// The level ID is ignored; each bonus level start begins another bonusLevelGuide for as long
    /// as this subscription lasts.
    /// </summary>
    private void bonusLevelTutorialTrigger(int bonusLevelId)
    {
        StartCoroutine(bonusLevelGuide());
    }

    /// <summary>
    /// bonusLevelGuide calls this with 1, and the argument is not read. It saves the bonus flag,
    /// then unsubscribes so later bonus levels skip the guide.
    /// </summary>
    private void handleBonusLevelEndTrigger(int bonusLevelId)
    {
        setBonusLevelCompleted(true);
        GameStateBroadcaster.bonusLevelStartTrigger -= bonusLevelTutorialTrigger;
    }

    private IEnumerator bonusLevelGuide()
    {
        // Checks five times a second; the instruction appears only once toDisplayBonusInstruction
        // becomes true.
        while (toDisplayBonusInstruction == false)
        {
            yield return new WaitForSeconds(0.2f);
        }
        bonusInstruction.SetActive(true);

        // The panel stays up until instructionNumberButtonSwiped turns true, and only then is the
        // bonus part saved as done.
        while (instructionNumberButtonSwiped == false)
        {
            yield return new WaitForSeconds(0.2f);
        }
        bonusInstruction.SetActive(false);
        handleBonusLevelEndTrigger(1);
    }

    private IEnumerator mainMenuTutorial()
    {
        // Saved on entry, before any overlay shows, so the main menu part counts as done even if
        // the player leaves at once.
        setMainMenuCompleted(true);
        // This subscription drives the rest of the tour: handleScreenLoaded picks the next overlay
        // from the screen that loads.
        GameStateBroadcaster.screenLoaded += handleScreenLoaded;
        if (!isLevelSelectNotFirstTime)
        {
            // The five undos and the main menu overlay come on each run of this coroutine while
            // level select is still unfinished.
            DataStore.instance.giveItem(DataKey.UNDOS_CURRENCY_ID, 5); 
            mainMenuParadhe.SetActive(true);
            menuScreenIntruction.SetActive(true);
        }
        // Polls every 0.3 seconds until the game screen is current; nothing follows the loop, so
        // the coroutine then just ends.
        while (!MainCamera.getScreen().Equals(MainCameraScreen.GAME))
            yield return new WaitForSeconds(0.3f);
    }

    private void handleScreenLoaded(MainCameraScreen screen)
    {
        // The branches read the flags at event time, so once packPressed saves level select as
        // done, neither the pack branch nor the level select branch fires again.
        if (screen.Equals(MainCameraScreen.LEVELPACKSELECT) && !isLevelSelectNotFirstTime)
        {
            playPressed();
        }
        else if (screen.Equals(MainCameraScreen.SOCIAL) && !isSocialNotFirstTime)
        {
            socialPressed();
        }
        else if ((screen.Equals(MainCameraScreen.LEVELPACKSTANDARD) && !isLevelSelectNotFirstTime))
        {
            packPressed();
        }
    }

    private void playPressed()
    {
        StartCoroutine(waitAndShowLevelPackInfo());
    }

    private IEnumerator waitAndShowLevelPackInfo()
    {
        // Does nothing until MainCamera.getScreen reports the level pack screen, checking every
        // frame.
        while (!MainCamera.getScreen().Equals(MainCameraScreen.LEVELPACKSELECT))
            yield return null;

        mainMenuParadhe.SetActive(false);
        menuScreenIntruction.SetActive(false);
        yield return null;
        // ReturnToMenuButton stays unsubscribed while the pack overlay is up;
        // waitAndShowLevelSelectInfo subscribes it again.
        ReturnToMenuButton.unsubscribe();
        levelPackParadhe.SetActive(true);
        levelPackInstruction.SetActive(true);
    }

    private void packPressed()
    {
        // Saved before the overlay shows, so the level select part counts as done as soon as this
        // screen loads.
        setLevelSelectCompleted(true);
        StartCoroutine(waitAndShowLevelSelectInfo());
    }

    private IEnumerator waitAndShowLevelSelectInfo()
    {
        while (!MainCamera.getScreen().Equals(MainCameraScreen.LEVELPACKSTANDARD))
            yield return null;

        levelPackParadhe.SetActive(false);
        levelPackInstruction.SetActive(false);

        // This restores what waitAndShowLevelPackInfo unsubscribed. A frame later it turns off the
        // pack return button and camera swipes while the level select overlay is up, and
        // gameGuideTrigger subscribes LevelPackReturnButton again.
        ReturnToMenuButton.subscribe();
        yield return null;
        LevelPackReturnButton.unsubscribe();
        mainCamera.unSubscribeToSwipeEvents();

        levelInfoParadhe.SetActive(true);
        levelSelectInstruction.SetActive(true);
        
    }

    private void socialPressed()
    {
        StartCoroutine(waitAndShowSocialInfo());
    }

    private IEnumerator waitAndShowSocialInfo()
    {
        while (!MainCamera.getScreen().Equals(MainCameraScreen.SOCIAL))
            yield return new WaitForSeconds(0.3f);

        yield return new WaitForSeconds(1f);

        yield return StartCoroutine(showPopUpAndWait(Constants.socialIntro, false, 0, true));
        // Saved only after the popup list empties; until then, later social visits still pass the
        // check in handleScreenLoaded.
        setSocialCompleted(true);
    }

    private IEnumerator showPopUpAndWait(string popUpName, bool withBackground = true, float destroyTime = 0, bool pauseGame = true)
    {
        PopUpRenderer.instance.renderPopUp(popUpName, withBackground, true, pauseGame);
        // Swipes are turned off two seconds after the popup is requested; the coroutine then waits
        // each frame until PopUpRenderer holds no popups.
        yield return new WaitForSeconds(2f);
        setSwipesState(false);
        while (PopUpRenderer.instance.popUps.Count >= 1)
            yield return null;
    }

    private void gameGuideTrigger()
    {
        // Runs on every game start, but acts only before the tutorial is saved and only on the
        // level whose ID joins LevelType.FREE with _0.
        if (!isTutorialLevelNotFirstTime)
            if (GenericLevel.getCurrentLevelID() == (LevelType.FREE + "_0"))
            {
                // Undoes the level select overlay and the return-button change that
                // waitAndShowLevelSelectInfo made.
                levelInfoParadhe.SetActive(false);
                levelSelectInstruction.SetActive(false);
                LevelPackReturnButton.subscribe();

                // Success, failure or leaving for a menu screen each end the guide;
                // tutorialInterrupted removes all three handlers again.
                GameStateBroadcaster.screenLoaded += onScreenChanged;
                GameStateBroadcaster.gameFailure += tutorialInterrupted;
                GameStateBroadcaster.gameSuccessful += gameSuccesshandle;

                // Started by name because tutorialInterrupted stops it, and the swipe steps it
                // starts by name, with StopCoroutine(name). That call only stops coroutines started by string.
                StartCoroutine("gameGuide");
            }
    }


    private IEnumerator gameGuide()
    {
        // Menu, hint and help stay hidden for the whole guide; both the normal end below and
        // tutorialInterrupted show them again.
        menuButton.SetActive(false);
        hintButton.SetActive(false);
        helpButton.SetActive(false);

        // Starts at Up so that the first swipeGuide has a valid previous direction to disable.
        currentDirection = TouchDirection.Up;
        while (!MainCamera.getScreen().Equals(MainCameraScreen.GAME))
            yield return new WaitForSeconds(0.3f);

        setSwipesState(false);

        yield return new WaitForSeconds(2f);

        yield return StartCoroutine(showPopUpAndWait(Constants.introScreen, false, 0, false));

        // Each step returns only after its swipe result arrives, so the order is fixed: up, down,
        // right, left.
        yield return StartCoroutine("swipeGuideTrigger", TouchDirection.Up);
        yield return StartCoroutine("swipeGuideTrigger", TouchDirection.Down);
        yield return StartCoroutine("swipeGuideTrigger", TouchDirection.Right);
        yield return StartCoroutine("swipeGuideTrigger", TouchDirection.Left);

        // Waits sixty times the last frame's duration, about one second at 60 frames per second.
        yield return new WaitForSeconds(Time.deltaTime * 60f);

        // The moves stat is set back to its minimum after the four guided swipes.
        PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_MOVES).setValueToMin(true);

        goButton.SetActive(true);
        menuButton.SetActive(true);
        hintButton.SetActive(true);
        helpButton.SetActive(true);
        centerDisplay.stopRevolve();
        centerDisplay.revolve();
        // All four directions are enabled again, which ends the single-direction limit that
        // swipeGuide set.
        setSwipesState(true);
    }

    private IEnumerator swipeGuideTrigger(TouchDirection direction)
    {
        StartCoroutine("swipeGuide", direction);
        // swipeGuide changes currentDirection only after its delay, so until then this loop reads
        // the previous step's flag, which was reset to false; the loop ends once swipeCallBack
        // sets the new direction's flag.
        while (!directionFlags[currentDirection])
            yield return null;
        // Cleared so that a later guide run starts this direction at false again.
        directionFlags[currentDirection] = false;
        yield return new WaitForSeconds(0.3f);
    }

    private void gameSuccesshandle()
    {
        MatManager.instance.reportTutorialCompleted();

        setTutorialLevelCompleted(true);
        // This stops the guide coroutines, hides the arrow, shows the buttons and turns swipes
        // off. Its unsubscribes turn the three removals below into no-ops, because removing an
        // absent handler from a C# event does nothing.
        tutorialInterrupted();
        if (!isGameNotFirstTime)
        {
            setGameCompleted(true);
        }

        GameStateBroadcaster.gameSuccessful -= gameSuccesshandle;
        GameStateBroadcaster.screenLoaded -= onScreenChanged;
        GameStateBroadcaster.gameFailure -= tutorialInterrupted;
    }

    private IEnumerator swipeGuide(TouchDirection targetDirection)
    {
        // On the first step currentDirection and targetDirection are both Up, so Up is turned off
        // and then on again.
        FunctionButton.functionButtons[currentDirection].disableSwipes();
        // Delay of sixty frame durations, roughly one second at 60 frames per second, before the
        // target direction opens.
        yield return new WaitForSeconds(Time.deltaTime * 60f);
        FunctionButton.functionButtons[targetDirection].enableSwipes();
        // Both outcomes end the step, so a failed math operation counts the same as a successful
        // one.
        GameSessionManager.onMathPerformed += swipeCallBack;
        GameSessionManager.onMathPerformFailed += swipeCallBackFail;
        currentDirection = targetDirection;
        // The arrow turns to the inspector-set Euler angle for this direction.
        swipeObject.transform.rotation = Quaternion.Euler(directionVectors[targetDirection]);
        swipeObject.SetActive(true);
    }

    private void swipeCallBack(long value)
    {
        // The value is ignored. Turning off all swipes and unsubscribing from both events lets
        // only one result finish each step.
        setSwipesState(false);
        GameSessionManager.onMathPerformed -= swipeCallBack;
        GameSessionManager.onMathPerformFailed -= swipeCallBackFail;
        directionFlags[currentDirection] = true;
        swipeObject.SetActive(false);
    }

    private void swipeCallBackFail()
    {
        swipeCallBack(-1);
    }

    private void onScreenChanged(MainCameraScreen screen)
    {
        // Leaving for one of these screens stops the guide without saving it, so the guide runs
        // again the next time that level starts.
        if (screen.Equals(MainCameraScreen.LEVELPACKSTANDARD) || screen.Equals(MainCameraScreen.MAINMENU) || screen.Equals(MainCameraScreen.SOCIAL))
            tutorialInterrupted();
    }

    private void tutorialInterrupted()
    {
        GameStateBroadcaster.screenLoaded -= onScreenChanged;
        GameStateBroadcaster.gameFailure -= tutorialInterrupted;
        GameStateBroadcaster.gameSuccessful -= gameSuccesshandle;

        StopCoroutine("gameGuide");
        StopCoroutine("swipeGuideTrigger");
        StopCoroutine("swipeGuide");
        // Removed here as well in case a step was still waiting for a swipe when the guide
        // stopped.
        GameSessionManager.onMathPerformed -= swipeCallBack;
        GameSessionManager.onMathPerformFailed -= swipeCallBackFail;
        swipeObject.SetActive(false);
        menuButton.SetActive(true);
        hintButton.SetActive(true);
        helpButton.SetActive(true);
        // Every direction is left disabled, and the go button is not shown on this path.
        setSwipesState(false);
    }

    private void setSwipesState(bool enabled)
    {
        // Every non-None direction must have an entry in FunctionButton.functionButtons for this
        // lookup.
        foreach (TouchDirection td in touchDirections)
        {
            if (td.Equals(TouchDirection.None))
                continue;
            else if (enabled)
                FunctionButton.functionButtons[td].enableSwipes();
            else
                FunctionButton.functionButtons[td].disableSwipes();
        }
    }

    private void setMainMenuCompleted(bool flag)
    {
        setPlayerPrefValue(flag, ref isMainMenuNotFirstTime, DataKey.MAIN_MENU_NOT_FIRST_TIME);
    }

    private void setSocialCompleted(bool flag)
    {
        setPlayerPrefValue(flag, ref isSocialNotFirstTime, DataKey.SOCIAL_NOT_FIRST_TIME);
    }

    private void setLevelSelectCompleted(bool flag)
    {
        setPlayerPrefValue(flag, ref isLevelSelectNotFirstTime, DataKey.LEVEL_SELECT_NOT_FIRST_TIME);
    }

    private void setGameCompleted(bool flag)
    {
        setPlayerPrefValue(flag, ref isGameNotFirstTime, DataKey.GAME_NOT_FIRST_TIME);
    }

    private void setTutorialLevelCompleted(bool flag)
    {
        setPlayerPrefValue(flag, ref isTutorialLevelNotFirstTime, DataKey.TUTORIAL_NOT_FIRST_TIME);
    }

    private void setBonusLevelCompleted(bool flag)
    {
        setPlayerPrefValue(flag, ref isBonusLevelNotFirstTime, DataKey.BONUS_LEVEL_NOT_FIRST_TIME);
    }

    private bool getFlag(DataKey key)
    {
        return DataManager.instance.loadBoolData(key);
    }

    private void setPlayerPrefValue(bool flag, ref bool globalFlag, DataKey key)
    {
        // The field and the stored value change together, so the cached flags match storage; all
        // six setters go through here.
        globalFlag = flag;
        DataManager.instance.saveData<bool>(key, flag, true);
    }
}
