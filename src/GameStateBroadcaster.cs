/*
 * Static hub for game-flow events. Each invoke method raises its event only when it has
 * subscribers, then updates the shared flags isGamePaused and gameEndedMutex. Handlers run before
 * the flags change, so inside a success or failure handler gameEndedMutex still holds its old
 * value. Start links TimeDisplay's failure event to the lose popup and the failure broadcast.
 */
using UnityEngine;

public class GameStateBroadcaster : MonoBehaviour
{
    public delegate void GameState();

    public delegate void ScreenLoaded(MainCameraScreen screen);

    public delegate void BonusLevel(int bonusLevelId);

    /// <summary>
    /// Success and failure set gameEndedMutex, while start and restart clear it. Those four and
    /// resume unpause, and only pause sets isGamePaused.
    /// </summary>
    public static bool isGamePaused = false;
    public static bool gameEndedMutex = false;

    public static event GameState gameSuccessful;

    public static event GameState gameFailure;

    public static event GameState gameStarted;

    public static event GameState gameRestarted;

    public static event GameState gamePaused;

    public static event GameState gameResumed;

    public static event ScreenLoaded screenLoaded;

    public static event ScreenLoaded screenUnloaded;

    public static event BonusLevel bonusLevelStartTrigger;

    public static event BonusLevel bonusLevelEndTrigger;

    private void Start()
    {
        TimeDisplay.gameFailure += gameFailureHandler;
    }

    public static void invokeGameSuccessTrigger()
    {
        if (gameSuccessful != null)
        {
            gameSuccessful();
        }
        gameEndedMutex = true;
        isGamePaused = false;
    }

    private void gameFailureHandler()
    {
        // Runs at most once, because invokeGameFailureTrigger always ends by setting
        // gameEndedMutex and the next loop test then fails. Nothing happens if a popup is already
        // rendering or the game has already ended.
        while (!PopUpRenderer.instance.isRendering && !gameEndedMutex)
        {
            PopUpRenderer.instance.renderPopUp(Constants.gameLose, true, true, false);
            invokeGameFailureTrigger();
        }
    }

    public static void invokeGameFailureTrigger()
    {
        if (gameFailure != null)
        {
            gameFailure();
        }
        gameEndedMutex = true;
        isGamePaused = false;
    }

    public static void invokeGameStartedTrigger()
    {
        if (gameStarted != null)
        {
            gameStarted();
        }
        gameEndedMutex = false;
        isGamePaused = false;
    }

    public static void invokeGameRestartedTrigger()
    {
        if (gameRestarted != null)
        {
            gameRestarted();
        }
        gameEndedMutex = false;
        isGamePaused = false;
    }

    /// <summary>
    /// Screen and bonus events pass their argument straight through and touch neither flag.
    /// </summary>
    public static void invokeScreenLoaded(MainCameraScreen screen)
    {
        if (screenLoaded != null)
        {
            screenLoaded(screen);
        }
    }

    public static void invokeScreenUnloaded(MainCameraScreen screen)
    {
        if (screenUnloaded != null)
        {
            screenUnloaded(screen);
        }
    }

    public static void invokeGamePausedTrigger()
    {
        if (gamePaused != null)
        {
            gamePaused();
        }
        isGamePaused = true;
    }

    public static void invokeGameResumedTrigger()
    {
        if (gameResumed != null)
        {
            gameResumed();
        }
        isGamePaused = false;
    }

    public static void invokeBonusLevelStartedTrigger(int bonusLevelId)
    {
        if (bonusLevelStartTrigger != null)
        {
            bonusLevelStartTrigger(bonusLevelId);
        }
    }

    public static void invokeBonusLevelEndedTrigger(int bonusLevelId)
    {
        if (bonusLevelEndTrigger != null)
        {
            bonusLevelEndTrigger(bonusLevelId);
        }
    }
}
