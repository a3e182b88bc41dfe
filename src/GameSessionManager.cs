/*
 * Static hub for level-load and math-result events. Each invoke method raises its event only when
 * it has subscribers, so raising with none does nothing. Awake constructs the moves and time
 * stats, and Start subscribes loadLevel to game start, so each game start raises OnLevelLoad with
 * the current level.
 */
using UnityEngine;

public class GameSessionManager : MonoBehaviour
{
    public delegate void MathPerformed(long newValue);

    public delegate void MathPerformedReEmit(long newValue);

    public delegate void MathPerformFailed();

    public delegate void LevelLoaded(GenericLevel currentLevel);

    public static event LevelLoaded OnLevelLoad;

    public static event MathPerformed onMathPerformed;

    public static event MathPerformFailed onMathPerformFailed;

    public static event MathPerformedReEmit OnMathPerformedReEmit;

    /// <summary>
    /// The session's stats, read when the displays wake: moves up by 1 from 0, time down by 1 to 0, the end.
    /// </summary>
    private void Awake()
    {
        new PlayerStat(PlayerStatKey.PLAYER_MOVES, 1);
        new PlayerStat(PlayerStatKey.PLAYER_TIME, 1, null, 0);
    }

    private void Start()
    {
        GameStateBroadcaster.gameStarted += loadLevel;
    }

    private void loadLevel()
    {
        invokeLevelLoaded(GenericLevel.getCurrentLevel());
    }

    public static void invokeLevelLoaded(GenericLevel level)
    {
        if (OnLevelLoad != null)
        {
            OnLevelLoad(level);
        }
    }

    /// <summary>
    /// FTEManager's guided swipes listen to this event and to onMathPerformFailed, and either one
    /// ends a step.
    /// </summary>
    public static void invokeMathPerformed(long newValue)
    {
        if (onMathPerformed != null)
        {
            onMathPerformed(newValue);
        }
    }

    public static void invokeMathPerformFailed()
    {
        if (onMathPerformFailed != null)
        {
            onMathPerformFailed();
        }
    }

    public static void invokeMathPerformedReEmit(long newValue)
    {
        if (OnMathPerformedReEmit != null)
        {
            OnMathPerformedReEmit(newValue);
        }
    }
}
