using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PlayerLevelManager: MonoBehaviour {
    /// <summary>
    /// Simple Singleton. Unique reference to this manager.
    /// </summary>
    public static PlayerLevelManager instance;

    /// <summary>
    /// Delegate that will be used to handle the trigger for level up.
    /// </summary>
    public delegate void LevelUpEvent(PlayerLevel currentPlayerLevel, PlayerLevel? nextLevel);
    public static event LevelUpEvent levelUpTrigger;

    /// <summary>
    /// Delegate that will be used to handle the trigger whenever points are increased.
    /// </summary>
    public delegate void PointsIncreaseEvent(long points);
    public static event PointsIncreaseEvent pointsIncreaseEvent;

    public delegate void UIInitialize(PlayerLevel currentLevel, PlayerLevel? nextLevel, long points);

    public static event UIInitialize uiInitializeEvent;

    /// <summary>
    /// List of levels that a user could achieve. This is the unique source of truth for the game.
    /// </summary>
    public List<PlayerLevel> levels = new List<PlayerLevel>(14);

    /// <summary>
    /// Caching the points as long as the item won't change. So we avoid a Hash search each frame.
    /// We don't need a dirty check since the points are only given out once a game is finished.
    /// </summary>
    public long cachedPoints;

    /// <summary>
    /// Index of the current level.
    /// </summary>
    private long rankIndex;

    // Use this for initialization
    void Start () {
        if (instance == null) {
            DataStore.balancesChanged += checkAndUpdateRank;
            DataStore.initialized += initialize;

            instance = this;
            initializeEnumList();

            //Added in case when DataStore is initializing one frame later
            initialize();
        }
    }

    private void initialize()
    {
        initializeRankIndex();
        cachedPoints = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
        invokeInitializeUIEvent(cachedPoints);
    }

    /// <summary>
    /// If the points changed, see if the next threshold (+1 index) was reached, 
    /// in this case, trigger the event and save the new rank index.
    /// </summary>
    private void checkAndUpdateRank() {
        var points = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
        if (cachedPoints != points) {
            cachedPoints = points;
            if(rankIndex < levels.Count - 1 && (int)levels[(int)rankIndex + 1] <= points) {
                while(rankIndex < levels.Count - 1 && (int)levels[(int)rankIndex + 1] <= points)
                    setRankIndex(rankIndex + 1);
                invokeLevelUpTrigger();
            } else {
                invokePointsIncreaseEvent(points);
            }
        }
    }

    /// <summary>
    /// Populates the list of levels that a user could have according to 
    /// the Level Enumeration values that we have.
    /// </summary>
    private void initializeEnumList() {
        foreach (PlayerLevel level in Enum.GetValues(typeof(PlayerLevel))) {
            levels.Add(level);
        }
    }

    /// <summary>
    /// Starts the local Rank index based on the saved value in persistency.
    /// In cases where this value was never saved, it will start at the beginning.
    /// </summary>
    private void initializeRankIndex() {
        var savedRankIndex = DataManager.instance.loadLongData(DataKey.PLAYER_RANK);
        setRankIndex(savedRankIndex, false);
    }

    /// <summary>
    /// Sets the rank index locally and - optionally - saves the current value as well.
    /// </summary>
    /// <param name="value">value to be set</param>
    /// <param name="toSave">if true, it saves the value to persistency as well.</param>
    private void setRankIndex(long value, bool toSave = true) {
        rankIndex = value;
        if(toSave) {
            DataManager.instance.saveData(DataKey.PLAYER_RANK, value, true);
        }
    }

    /// <summary>
    /// Returns a boolean if the current level is the last one.
    /// </summary>
    /// <returns>if the current level that the user is playing, boolean if this is the last one or not.</returns>
    public bool hasReachedMaxLevel() {
        return rankIndex == levels.Count - 1;
    }

    public long getRankIndex() {
        return rankIndex;
    }

    /// <summary>
    /// Triggers the level up event and checks if there will be a further level or not
    /// </summary>
    private void invokeLevelUpTrigger() {
        if(levelUpTrigger != null) {
            levelUpTrigger(levels[(int)rankIndex], hasReachedMaxLevel() ? (PlayerLevel?)null : levels[(int)rankIndex + 1]);
        }
    }

    private void invokePointsIncreaseEvent(long currentPoints) {
        if (pointsIncreaseEvent != null) {
            pointsIncreaseEvent(currentPoints);
        }
    }

    private void invokeInitializeUIEvent(long currentPoints) {
        if (uiInitializeEvent != null) {
            uiInitializeEvent(levels[(int)rankIndex],
                              hasReachedMaxLevel() ? (PlayerLevel?)null : levels[(int)rankIndex + 1],
                              currentPoints);
        }
    }
}
