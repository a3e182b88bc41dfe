using GoogleAnalytics;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main camera handler for all screens except the level pages.
/// </summary>
public class MainCamera : MonoBehaviour
{
    /// <summary>
    /// Delegate for a 'cloud' initialization.
    /// </summary>
    public delegate void CloudInitialized();
    
    /// <summary>
    /// Event raised when a 'cloud' initialization is done.
    /// </summary>
    public static event CloudInitialized cloudInitialized;

    /// <summary>
    /// Reference to the main camera present in LevelInfoScreen scene.
    /// </summary>
    public static MainCamera instance;

    /// <summary>
    /// The position occupied by the bonus level. This will used by <code>LevelButton</code>
    /// to determine the distance between it and the bonus level icon.
    /// </summary>
    public static readonly Vector3 bonusLevelPosition = new Vector3(0.225f, 17.0f, -7.80587f);

    /// <summary>
    /// The value that determines the distance moved when it goes from one page to another page.
    /// <p>It basically denotes the width of a page.</p>
    /// </summary>
    public static float offsetToMove = 6.2f;

    /// <summary>
    /// Cached screen that was last visited.
    /// </summary>
    public static MainCameraScreen? cachedScreen;

    /// <summary>
    /// Preview paradhe game object.
    /// </summary>
    public Image previewParadhe;

    /// <summary>
    /// Map of screen to their positions.
    /// </summary>
    public static Dictionary<MainCameraScreen, Vector3> screenPositionMap = new Dictionary<MainCameraScreen, Vector3>(6);

    /// <summary>
    /// Map of level packs to their properties.
    /// </summary>
    public static Dictionary<MainCameraScreen, LevelPack> levelPackProps = new Dictionary<MainCameraScreen, LevelPack>(3);
    public static Dictionary<LevelType, MainCameraScreen> levelTypeScreen = new Dictionary<LevelType, MainCameraScreen>(4);

    /// <summary>
    /// Animation data that has to be done when the paradhe is previewing a move
    /// from a known level to some other level.
    /// </summary>
    private List<TransitionData> previewAnimation;

    /// <summary>
    /// Animation data that has to be done when the camera is required to move to other screens.
    /// </summary>
    private List<TransitionData> screenMoveAnimation;

    /// <summary>
    /// Animation data that is when the camera is required to move to a level in the level select page.
    /// </summary>
    private List<TransitionData> levelSelectMoveAnimation;

    /// <summary>
    /// The position represented by this camera when the LevelPack screen is requested.
    /// </summary>
    private static readonly Vector3 levelPackSelectPosition = new Vector3(-43.1f, -18.8f, 13.8f);

    /// <summary>
    /// The position represented by this camera when the Daily LevelPack screen is requested.
    /// </summary>
    private static readonly Vector3 levelPackDailyPosition = new Vector3(-6.42603f, -13.6f, -24.3f);

    /// <summary>
    /// The position represented by this camera when the Standard LevelPack screen is requested.
    /// </summary>
    private static readonly Vector3 levelPackStandardPosition = new Vector3(-6.42603f, -27.4f, -24.3f);

    /// <summary>
    /// The position represented by this camera when Pack 1 screen is requested.
    /// </summary>
    private static readonly Vector3 levelPack1Position = new Vector3(-6.42603f, -51.25f, -24.3f);

    /// <summary>
    /// The position represented by camera when the main menu screen is requested.
    /// </summary>
    private static readonly Vector3 menuPosition = new Vector3(20.40204f, -2f, -7.80587f);

    /// <summary>
    /// The position represented by this camera when cloud facebook screen is requested.
    /// </summary>
    private static readonly Vector3 socialPosition = new Vector3(40.0f, -107.5f, 42.0f);

    private static readonly Vector3 levelPosition = new Vector3(-16.13f, 27.9f, 14.8f);

    private static MainCameraScreen screen = MainCameraScreen.INITIAL;

    private bool wasLevelLoaded;

    /// <summary>
    /// Determines if the game is played atleast once in its entire life.
    /// </summary>
    public bool isLanguageSelectionNotFirstTime;

    private string languageFirstTimeKey = "languageFirstTime";

    private void Awake()
    {
        if (instance == null)
        {
            initializeLevelPackProps();
            initializeScreenPositions();
            initializeAnimationData();
            initializeLanguageKey();
            instance = this;
        }
    }

    /// <summary>
    /// Run <code>doInitialAnimation</code> coroutine.
    /// </summary>
    private void Start()
    {
        subscribeToGameEvents();
        StartCoroutine(doInitialAnimation());
    }

    /// <summary>
    /// Subscribe to game state broadcasters. These broadcasters and their respective handlers
    /// are as described:
    /// <p>screenLoaded: <code>handleScreenLoaded</code></p>
    /// <p>gameStarted: <code>loadLevelTrigger</code></p>
    /// <p>gameResumed: <code>gameResumedTrigger</code></p>
    /// <p>bonusLevelEndTrigger: <code>returnFromBonusLevelTrigger</code></p>
    /// </summary>
    private void subscribeToGameEvents()
    {
        GameStateBroadcaster.screenLoaded += handleScreenLoaded;
        GameStateBroadcaster.gameStarted += loadLevelTrigger;
        GameStateBroadcaster.gameResumed += gameResumedTrigger;
        GameStateBroadcaster.bonusLevelEndTrigger += returnFromBonusLevelTrigger;
    }

    /// <summary>
    /// Trigger move animation to make the camera look at appropriate screen. This function
    /// is triggered when the <code>screenLoaded</code> broadcast is triggered.
    /// <p>It also checks if we are going to cache any screen which will be required for bonus pack.</p>
    /// </summary>
    /// <param name="newScreen">New screen that gets loaded.</param>
    private void handleScreenLoaded(MainCameraScreen newScreen)
    {
        GameStateBroadcaster.invokeScreenUnloaded(screen);
        if (screen.Equals(MainCameraScreen.SOCIAL) && newScreen.Equals(MainCameraScreen.GAME))
        {
            cachedScreen = screen;
        }
        else if (screen.Equals(MainCameraScreen.LEVELPACKSTANDARD) || screen.Equals(MainCameraScreen.LEVELPACKDAILY) || screen.Equals(MainCameraScreen.LEVELPACK1))
        {
            unSubscribeToSwipeEvents();
            cachedScreen = screen;
        } else if (screen.Equals(MainCameraScreen.GAME) && newScreen.Equals(MainCameraScreen.BONUS))
        {
            if (!MainCameraScreen.LEVELPACKDAILY.Equals(cachedScreen) && !MainCameraScreen.SOCIAL.Equals(cachedScreen))
            {
                cachedScreen = MainCameraScreen.GAME;
            }
        }

        triggerScreenMove(newScreen);
        screen = newScreen;
        if (screen.Equals(MainCameraScreen.LEVELPACKSTANDARD) || screen.Equals(MainCameraScreen.LEVELPACK1) || screen.Equals(MainCameraScreen.LEVELPACKDAILY))
        {
            subscribeToSwipeEvents();
        }
        Client.SendScreenHit(screen.ToString());
    }

    /// <summary>
    /// Return from bonus level. If cached screen is null, the program reloads the LevelSelect Page.
    /// Else we return to the cached screen. If the cached screen was Level Select, we make another level as
    /// the current level. If there is no other level, return to the LevelSelect page.
    /// </summary>
    /// <param name="bonusLevelId">Level Id of the bonus level being played . No use of this parameter as of now, will be used when there are multiple bonus levels .</param>
    private void returnFromBonusLevelTrigger(int bonusLevelId)
    {
        if (cachedScreen == null)
        {
            Debug.LogError("No cached screen present. Current screen " + screen);
            GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.LEVELPACKSELECT);
            return;
        }
        if (cachedScreen.Value == MainCameraScreen.GAME)
        {
            GenericLevel overLevel = GenericLevel.getCurrentLevel();
            if (overLevel == null)
            {
                Debug.LogError("currentLevel is null");
                GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.LEVELPACKSELECT);
                return;
            }

            string nextLevel = GenericLevel.getNextLevel(overLevel.getLevelID());
            cachedScreen = levelTypeScreen[overLevel.getLevelType()];
            if (nextLevel == null)
            {

                GameStateBroadcaster.invokeScreenLoaded(cachedScreen.Value);
                return;
            }
            GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.GAME);
            GenericLevel.setCurrentLevelID(nextLevel);
            PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, false, false);//trigger level info screen
            return;
        }
        GameStateBroadcaster.invokeScreenLoaded(cachedScreen.Value);
        cachedScreen = null;
    }

    /// <summary>
    /// Initialize the screen position. Store this in a hashmap for later use.
    /// </summary>
    private void initializeScreenPositions()
    {
        screenPositionMap[MainCameraScreen.SOCIAL] = socialPosition;
        screenPositionMap[MainCameraScreen.GAME] = levelPosition;
        screenPositionMap[MainCameraScreen.MAINMENU] = menuPosition;
        screenPositionMap[MainCameraScreen.BONUS] = bonusLevelPosition;
        screenPositionMap[MainCameraScreen.LEVELPACKSELECT] = levelPackSelectPosition;
        screenPositionMap[MainCameraScreen.LEVELPACKDAILY] = levelPackDailyPosition;
        screenPositionMap[MainCameraScreen.LEVELPACKSTANDARD] = levelPackStandardPosition;
        screenPositionMap[MainCameraScreen.LEVELPACK1] = levelPack1Position;
    }

    /// <summary>
    /// Initialize the level pack screens.
    /// </summary>
    private void initializeLevelPackProps()
    {
        levelPackProps = new Dictionary<MainCameraScreen, LevelPack>(3);
        levelPackProps[MainCameraScreen.LEVELPACKDAILY] = new LevelPack(0, 0, 0, levelPackDailyPosition);
        levelPackProps[MainCameraScreen.LEVELPACKSTANDARD] = new LevelPack(17, 0, 0, levelPackStandardPosition);
        levelPackProps[MainCameraScreen.LEVELPACK1] = new LevelPack(11, 0, 0, levelPack1Position);

        levelTypeScreen = new Dictionary<LevelType, MainCameraScreen>(3);
        levelTypeScreen[LevelType.FREE] = MainCameraScreen.LEVELPACKSTANDARD;
        levelTypeScreen[LevelType.PREMIUM] = MainCameraScreen.LEVELPACKSTANDARD;
        levelTypeScreen[LevelType.PACK1] = MainCameraScreen.LEVELPACK1;
        levelTypeScreen[LevelType.DAILY] = MainCameraScreen.LEVELPACKDAILY;
    }

    /// <summary>
    /// Initial animation function. Run the animations associated with the transformation
    /// to the main menu screen. This coroutine is exectued only the first time the screen is loaded.
    /// </summary>
    private IEnumerator doInitialAnimation()
    {
        yield return new WaitForSeconds(1.5f); //wait for the cloud data to initialize
        if (cloudInitialized != null)
        {
            cloudInitialized();
        }
        if (MainCameraScreen.INITIAL.Equals(screen))
        { //if it is INITIAL move to the main menu and do the popup
            screenMoveAnimation[0].speed = 3.0f;
            screen = MainCameraScreen.MAINMENU;
            Client.SendScreenHit(screen.ToString());
            yield return StartCoroutine(TransitionHelper.instance.doAnimations(screenMoveAnimation));
            screenMoveAnimation[0].speed = 6.0f;
            StartCoroutine(showLanguagePopUp());
        }
    }


    /// <summary>
    /// Initialize the animation data.
    /// </summary>
    private void initializeAnimationData()
    {
        screenMoveAnimation = new List<TransitionData>(1)
            {
                new TransitionData(menuPosition,transform,GetInstanceID(),TransitionTurnBackType.NONE,GetInstanceID().ToString(),TransitionType.POSITION,6.0f,10.0f,TransitionCurve.Smooth)
            };

        levelSelectMoveAnimation = new List<TransitionData>(1)
            {
                new TransitionData(screenPositionMap[MainCameraScreen.LEVELPACKSELECT],transform,GetInstanceID(),TransitionTurnBackType.NONE,GetInstanceID().ToString(),TransitionType.POSITION,10.0f,10.0f,TransitionCurve.Smooth)
            };

        previewAnimation = new List<TransitionData>(1)
            {
                new TransitionData(Vector3.zero, transform, transform.GetInstanceID(), TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), TransitionType.POSITION, 2.0f, 10.0f, TransitionCurve.Smooth)
            };
    }
    private IEnumerator showLanguagePopUp()
    {
        if (!isLanguageSelectionNotFirstTime)
        {
            PopUpRenderer.instance.renderPopUp(Constants.language, true, true, true);
        }

        while (PopUpRenderer.instance.popUps.Count >= 1)
        {
            yield return new WaitForSeconds(0.2f);
        }
        isLanguageSelectionNotFirstTime = true;
        saveLanguageSetKey();
    }

    private void initializeLanguageKey()
    {
        if (PlayerPrefs.HasKey(languageFirstTimeKey))
        {
            isLanguageSelectionNotFirstTime = PlayerPrefs.GetInt(languageFirstTimeKey) == 1 ? true : false;
        }
        else
        {
            saveLanguageSetKey();
        }
    }

    private void saveLanguageSetKey()
    {
        PlayerPrefs.SetInt(languageFirstTimeKey, (isLanguageSelectionNotFirstTime == true) ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Triggers the camera move to the desired screen. The <code>screenMoveAnimation</code> is initialized
    /// to the <code>screenPositionMap</code> corresponding to the given <code>screen</code>.
    /// </summary>
    /// <param name="screen">The screen requested.</param>
    private void triggerScreenMove(MainCameraScreen screen)
    {
        SoundManager.instance.playSound(AudioEnum.WHOOSH, 0);
        screenMoveAnimation[0].setTarget(screenPositionMap[screen]);
        StartCoroutine(TransitionHelper.instance.doAnimations(screenMoveAnimation));
    }

    /// <summary>
    /// Changes the screen information when the game begins. This gets triggered when <code>gameStarted</code>
    /// broadcast is invoked.
    /// </summary>
    private void loadLevelTrigger()
    {
        screen = MainCameraScreen.GAME;
    }

    /// <summary>
    /// Subscribe to swipe events. These events will be invoked when the player makes
    /// a swipe in the level select page when it is visible.
    /// </summary>
    public void subscribeToSwipeEvents()
    {
        TouchTaskHandler.LeftSwipe += new TouchTaskHandler.SwipeDetected(leftSwipeHandle);
        TouchTaskHandler.RightSwipe += new TouchTaskHandler.SwipeDetected(rightSwipeHandle);
        TouchTaskHandler.LeftLiveSwipe += new TouchTaskHandler.LiveSwipeDetected(handleLeftLiveSwipe);
        TouchTaskHandler.RightLiveSwipe += new TouchTaskHandler.LiveSwipeDetected(handleRightLiveSwipe);
    }

    /// <summary>
    /// Unsubscribe to swipe events. These events will be invoked when the player makes
    /// a swipe in the level select page when it is visible.
    /// </summary>
    public void unSubscribeToSwipeEvents()
    {
        TouchTaskHandler.LeftSwipe -= new TouchTaskHandler.SwipeDetected(leftSwipeHandle);
        TouchTaskHandler.RightSwipe -= new TouchTaskHandler.SwipeDetected(rightSwipeHandle);
        TouchTaskHandler.LeftLiveSwipe -= new TouchTaskHandler.LiveSwipeDetected(handleLeftLiveSwipe);
        TouchTaskHandler.RightLiveSwipe -= new TouchTaskHandler.LiveSwipeDetected(handleRightLiveSwipe);
    }

    /// <summary>
    /// Swipe left animation handle. Increase the <code>currentScreenId</code> by 1 so that
    /// this camera in level pack screen focus on the right side level pack and calls the
    /// <code>moveAnimationInvoker()</code> so that the animation corresponding to camera
    /// moving to the next screen is run.
    /// </summary>
    /// <param name="gameObjectInstanceID"></param>
    /// <param name="velocity"></param>
    /// <param name="initialPosition"></param>
    private void leftSwipeHandle(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition)
    {
        levelPackProps[screen].currentScreenId++;
        moveAnimationInvoker();
    }

    /// <summary>
    /// Swipe right animation handle. Decrease the <code>currentScreenId</code> so that
    /// this camera in level pack screen focus on the left side level pack and calls the
    /// <code>moveAnimationInvoker()</code> so that the animation corresponding to camera
    /// moving to the prev screen is run.
    /// </summary>
    /// <param name="gameObjectInstanceID"></param>
    /// <param name="velocity"></param>
    /// <param name="initialPosition"></param>
    private void rightSwipeHandle(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition)
    {
        levelPackProps[screen].currentScreenId--;
        moveAnimationInvoker();
    }

    private void handleRightLiveSwipe(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition)
    {
        if (transform.localPosition.x > -7.1f)
        {
            if (transform.localPosition.x < (levelPackProps[screen].upperBound - 1) * offsetToMove + 0.5f)
            {
                float swipeFraction = (initialPosition.x - currentPosition.x) / Screen.width;
                transform.localPosition = new Vector3(transform.localPosition.x + swipeFraction * 4.0f,
                    transform.localPosition.y,
                    transform.localPosition.z);
                updatePage();

            }
        }
    }

    private void updatePage()
    {
        float val = transform.localPosition.x + 6.42603f;
        int page = (int)((val / offsetToMove) + 0.5f);
        levelPackProps[screen].currentScreenId = page; 
    }

    private void handleLeftLiveSwipe(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition)
    {
        if (transform.localPosition.x > -7.1f)
        {
            if (transform.localPosition.x < (levelPackProps[screen].upperBound - 1) * offsetToMove + 0.5f)
            {
                float swipeFraction = (initialPosition.x - currentPosition.x) / Screen.width;
                transform.localPosition = new Vector3(transform.localPosition.x + swipeFraction * 4.0f,
                    transform.localPosition.y,
                    transform.localPosition.z);
                updatePage();

            }
        }
    }

    /// <summary>
    /// This function procures the final position that the camera of the level packs has to reach. This
    /// is used when the camera is sliding from one level pack to another.
    /// </summary>
    public void moveAnimationInvoker()
    {
        if (levelPackProps[screen].currentScreenId < levelPackProps[screen].lowerBound)
        {
            levelPackProps[screen].currentScreenId = levelPackProps[screen].lowerBound;
        }

        if (levelPackProps[screen].currentScreenId > levelPackProps[screen].upperBound)
        {
            levelPackProps[screen].currentScreenId = levelPackProps[screen].upperBound;
        }
        screenPositionMap[screen] = levelPackProps[screen].originalScreenPosition + new Vector3(offsetToMove * levelPackProps[screen].currentScreenId, 0.0f, 0.0f);
        levelSelectMoveAnimation[0].setTarget(screenPositionMap[screen]);
        StartCoroutine(TransitionHelper.instance.doAnimations(levelSelectMoveAnimation));

    }

    public IEnumerator previewLevelAnimate(string fromLevelID, string toLevelID)
    {
        previewParadhe.enabled = true;
        Vector3 originalCameraPosition = transform.localPosition;
        Vector3 initialPosition = LevelButton.levelToPosition[fromLevelID];
        Vector3 finalPosition = LevelButton.levelToPosition[toLevelID];
        transform.position = new Vector3(initialPosition.x, initialPosition.y, initialPosition.z-5);
        previewAnimation[0].setTarget(new Vector3(finalPosition.x, finalPosition.y, finalPosition.z-5));
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(previewAnimation));
        transform.localPosition = originalCameraPosition;
        previewParadhe.enabled = false;
        yield return null;
    }

    public static void refreshLevelPagePosition(LevelType type)
    {
        screenPositionMap[levelTypeScreen[type]] = levelPackProps[levelTypeScreen[type]].originalScreenPosition + new Vector3(offsetToMove * levelPackProps[levelTypeScreen[type]].currentScreenId, 0.0f, 0.0f);
    }

    private void gameResumedTrigger()
    {
        Client.SendScreenHit( screen.ToString());
    }

    public static MainCameraScreen getScreen()
    {
        return screen;
    }

    public class LevelPack
    {

        public Vector3 originalScreenPosition;

        public int upperBound;

        public int lowerBound;

        public int currentScreenId;

        public LevelPack()
        {

        }

        public LevelPack(int upperBound, int lowerBound, int currentScreenId, Vector3 originalScreenPosition)
        {
            this.upperBound = upperBound;
            this.lowerBound = lowerBound;
            this.currentScreenId = currentScreenId;
            this.originalScreenPosition = originalScreenPosition;
        }
    }
}
