/*
 * Builds a static registry of level definitions, chains each level to the one made before it of
 * the same series, and keeps per-level player progress through DataStore. Each constructor call
 * takes an ID from a per-type counter, links to the previous level and registers itself. It also
 * subscribes restoreData to DataStore.initialized. When the store is ready, restoreData loads
 * saved progress and may move the last-unlocked marker for its type. IsLocked repeats that marker
 * logic on demand. Progress setters write through saveData immediately, and the navigation helpers
 * walk the previous and next links.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class GenericLevel {

    /// <summary>
    /// Maps each swipe direction to the operation it applies to the current number.
    /// </summary>
    public readonly Dictionary<TouchDirection, LevelTaskData> taskData;

    private readonly string levelID;
    private readonly long initialNumber;
    private readonly long finalNumber;
    private readonly int starsToUnlock;
    private readonly long pointsPerStar;
    private readonly int[] starSegments;
    private readonly int timeGiven;
    private readonly LevelType levelType;

    /// <summary>
    /// Next free index per level type, used to build IDs such as "FREE_0" and "FREE_1"; PREMIUM
    /// levels draw from the FREE counter.
    /// </summary>
    public static Dictionary<LevelType, int> levelTypeCounter;
    /// <summary>
    /// ID of the furthest unlocked level per type; it starts at "TYPE_0" and only moves forward.
    /// </summary>
    private static Dictionary<LevelType, string> levelTypeLastUnlockedLevel;

    private static readonly string replayedCountKey = "replayedCount";
    private static readonly string maxStarsEarntKey = "maxStarsEarnt";
    private static readonly string maxPointsEarntKey = "maxPointsEarnt";

    /// <summary>
    /// Registry of all constructed levels keyed by ID; it is shared by every static lookup below.
    /// </summary>
    private static Dictionary<string, GenericLevel> levels = new Dictionary<string, GenericLevel>();
    /// <summary>
    /// "-1" has no underscore, so it never matches an ID built by the constructor until
    /// setCurrentLevelID is called.
    /// </summary>
    private static string currentLevelID = "-1";

    /// <summary>
    /// Neighbours in creation order within one series; these links are the only ordering that
    /// getNextLevel and getPreviousLevel use.
    /// </summary>
    private GenericLevel previousLevel;
    private GenericLevel nextLevel;

    /// <summary>
    /// Saved progress for this level; values are stored as boxed long under the three keys above.
    /// </summary>
    private IDictionary levelUserData;
    private IDictionary additionalData;

    public GenericLevel(long initialNumber, long finalNumber, LevelTaskData upData, LevelTaskData downData, LevelTaskData leftData, LevelTaskData rightData, int starsToUnlock, long pointsPerStar, int[] starSegments, int timeGiven, LevelType levelType, bool overwrite = false) {
        // Counters must exist before the ID is built below.
        initializeCounters();

        levelUserData = new Dictionary<string, long>(3);

        // FREE and PREMIUM share one numbered series, so a premium level gets a "FREE_n" ID and
        // sits in the same chain. For example, with the FREE counter at 3, previous is "FREE_2",
        // this level becomes "FREE_3", and the counter moves to 4.
        if (levelType.Equals(LevelType.FREE) || levelType.Equals(LevelType.PREMIUM)) {
            previousLevel = getLevel(LevelType.FREE + "_" + (levelTypeCounter[LevelType.FREE] - 1));

            if (previousLevel != null) {
                previousLevel.nextLevel = this;
            }

            levelID = LevelType.FREE + "_" + levelTypeCounter[LevelType.FREE]++;
        } else {
            previousLevel = getLevel(levelType + "_" + (levelTypeCounter[levelType] - 1));

            if (previousLevel != null) {
                previousLevel.nextLevel = this;
            }

            levelID = levelType + "_" + levelTypeCounter[levelType]++;
        }
        this.initialNumber = initialNumber;
        this.finalNumber = finalNumber;
        this.taskData = new Dictionary<TouchDirection, LevelTaskData>(4);
        this.taskData[TouchDirection.Down] = upData;
        this.taskData[TouchDirection.Up] = downData;
        this.taskData[TouchDirection.Right] = leftData;
        this.taskData[TouchDirection.Left] = rightData;
        this.starsToUnlock = starsToUnlock;
        this.pointsPerStar = pointsPerStar;
        this.starSegments = starSegments;
        this.timeGiven = timeGiven;
        this.levelType = levelType;

        additionalData = new Dictionary<string, object>(1);

        if (levels == null) {
            levels = new Dictionary<string, GenericLevel>(85);
        }
        // A duplicate ID is kept as the first instance unless overwrite is set; the counter has
        // still advanced.
        if (!levels.ContainsKey(levelID) || overwrite) {
			levels[levelID] = this;
        } else {
            Debug.LogError("Level number:" + levelID + " already exists");
        }

        // Progress is loaded only when the store signals it is initialized, because the store may
        // not be ready during construction.
        DataStore.initialized += restoreData;
    }

    /// <summary>
    /// Runs its body once per process, when either static map is still null, and seeds every enum
    /// value with counter 0 and last-unlocked "TYPE_0".
    /// </summary>
    private void initializeCounters() {
        if (levelTypeCounter == null || levelTypeLastUnlockedLevel == null) {
            Array levelTypes = Enum.GetValues(typeof(LevelType));

            levelTypeCounter = new Dictionary<LevelType, int>(levelTypes.Length);

            foreach (LevelType levelType in levelTypes) {
                levelTypeCounter[levelType] = 0;
            }

            levelTypeLastUnlockedLevel = new Dictionary<LevelType, string>(levelTypes.Length);

            foreach (LevelType levelType in levelTypes) {
                levelTypeLastUnlockedLevel[levelType] = levelType + "_" + 0;
            }
        }
    }

    /// <summary>
    /// Loads this level's saved progress, then advances the last-unlocked marker for its type if
    /// all of these hold: the player has enough stars, the level has never been played, it is
    /// numbered past the current marker, and its predecessor is missing or has been played.
    /// </summary>
    public void restoreData() {
        if (DataStore.instance == null) {
            Debug.LogError("DataStore not attached to camera or awake is called after initializer");
            return;
        }
        levelUserData = DataStore.instance.getPlayerProgressData(levelID);

        int starsEarnt = (int) DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID);

        if (starsEarnt < starsToUnlock)
            return;

        LevelType type = levelType;

        // Premium levels are tracked under the FREE marker because they share its numbering.
        if (type == LevelType.PREMIUM)
            type = LevelType.FREE;

        if (getReplayCount() == 0 && getLevelNumber(levelID) > getLevelNumber(levelTypeLastUnlockedLevel[type])) {
            if (previousLevel == null || previousLevel.getReplayCount() != 0) {
                levelTypeLastUnlockedLevel[type] = levelID;
                if (!type.Equals(LevelType.SOCIAL)) {
                    // Level pages hold nine levels each; for example, level 20 selects screen 20 /
                    // 9 = 2. SOCIAL levels have no paged screen here.
                    MainCamera.levelPackProps[MainCamera.levelTypeScreen[type]].currentScreenId = getLevelNumber(levelTypeLastUnlockedLevel[type]) / 9;
                    MainCamera.refreshLevelPagePosition(type);
                }
            }
        }
    }

    /// <summary>
    /// Persists the whole progress map; failures are logged, not rethrown, so callers continue with
    /// the in-memory values.
    /// </summary>
    private void saveData() {
        try{
            if (DataStore.instance == null) {
                Debug.LogError("DataStore not attached to camera or awake is called after initializer");
                return;
            }
            DataStore.instance.savePlayerProgressData(levelID, levelUserData);
        }catch(Exception ex){
            Debug.LogException(ex);
        }
	}

    public string getLevelID() {
        return levelID;
    }

    /// <summary>
    /// Returns 0 on a malformed ID, whereas the static overload returns -1.
    /// </summary>
    public int getLevelNumber() {
        try {
            return int.Parse(levelID.Split('_')[1]);
        } catch (IndexOutOfRangeException) {
            Debug.LogError("levelID is in invalid format levelID:" + levelID);
            return 0;
        } catch (FormatException) {
            Debug.LogError("levelID is in invalid format levelID:" + levelID);
            return 0;
        }
    }

    public long getInitialNumber() {
        return initialNumber;
    }

    public long getFinalNumber() {
        return finalNumber;
    }

    public Task getFunction(TouchDirection direction) {
        return taskData[direction].getTask();
    }

    public string getLabel(TouchDirection direction) {
        return taskData[direction].getLabel();
    }

    public int getStarsToUnlock() {
        return starsToUnlock;
    }

    public long getPointsPerStar() {
        return pointsPerStar;
    }

    public int[] getStarSegments() {
        return starSegments;
    }

    public int getTimeGiven() {
        return timeGiven;
    }

    public LevelType getLevelType() {
        return levelType;
    }

    public int getReplayCount() {
        if (levelUserData.Contains(replayedCountKey)) {
            // Stored values are boxed long, so they must be unboxed as long before narrowing; a
            // direct cast to int would throw InvalidCastException.
            return (int)(long)levelUserData[replayedCountKey];
        }
        return 0;
    }

    public void setReplayCount(int replayCount) {
        levelUserData[replayedCountKey] = (long)replayCount;
        saveData();
    }

    public void incrementReplayCount() {
        int replayCount = getReplayCount();

        replayCount++;

        setReplayCount(replayCount);
    }

    public int getMaxStarsEarnt() {
        if (levelUserData.Contains(maxStarsEarntKey)) {
            return (int) (long) levelUserData[maxStarsEarntKey];
        }
        return 0;
    }

    /// <summary>
    /// Only a new best is recorded. The currency grant is the difference, so with a best of 1 and a
    /// new score of 3, 2 stars are given. This keeps the star currency equal to the sum of
    /// per-level bests.
    /// </summary>
    public void setMaxStarsEarnt(int starsEarnt) {
        int prevStars = getMaxStarsEarnt();
        if (starsEarnt > prevStars) {
            DataStore.instance.giveItem(DataKey.STARS_CURRENCY_ID, starsEarnt - prevStars);
            levelUserData[maxStarsEarntKey] = (long)starsEarnt;
            saveData();
        }
    }

    public long getMaxPointsEarnt() {
        if (levelUserData.Contains(maxPointsEarntKey)) {
            return (long)levelUserData[maxPointsEarntKey];
        }
        return 0;
    }

	/// <summary>
	/// Returns true only when the score beats the stored best. The points currency grows by the
	/// difference, narrowed to int.
	/// </summary>
	public bool setMaxPointsEarnt(long pointsEarnt) {
        long prevPoints = getMaxPointsEarnt();
        if (pointsEarnt > prevPoints) {
            DataStore.instance.giveItem(DataKey.POINTS_CURRENCY_ID, (int)(pointsEarnt - prevPoints));
            levelUserData[maxPointsEarntKey] = pointsEarnt;
            saveData();
            return true;
        }
        return false;
    }

    public IDictionary getAdditionalMap() {
        return additionalData;
    }

    public static Dictionary<string, GenericLevel> getLevels() {
        return levels;
    }

    /// <summary>
    /// Returns null with a logged error when no current level is set or the ID is not registered.
    /// </summary>
    public static GenericLevel getCurrentLevel() {
        if (currentLevelID == null) {
            Debug.LogError("Level not found " + currentLevelID);
            return null;

        } else if (!levels.ContainsKey(currentLevelID)) {
            Debug.LogError("Level not found " + currentLevelID);
            return null;
        } else {
            return levels[currentLevelID];
        }
    }

    public static bool levelExists(string levelID) {
        if (levelID == null)
            return false;
        return levels.ContainsKey(levelID);
    }

    public static GenericLevel getLevel(string levelID) {
        if (levelExists(levelID))
            return levels[levelID];
        return null;
    }

    /// <summary>
    /// Unlock is decided by star currency alone. A level is unlocked when the stars earned reach
    /// its starsToUnlock. On the unlocked path, it also advances the last-unlocked marker under the
    /// same rules as restoreData. An unknown ID throws, and a currency lookup that fails with
    /// ArgumentOutOfRangeException is reported as locked.
    /// </summary>
    public static bool IsLocked(string levelID) {
        if (levelExists(levelID)) {

            try {
                int starsEarnt = (int) DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID);
                int starsToUnlock = levels[levelID].getStarsToUnlock();

                if (starsEarnt >= starsToUnlock) {
                    GenericLevel level = getLevel(levelID);
                    LevelType type = level.getLevelType();
                    if (type.Equals(LevelType.PREMIUM))
                        type = LevelType.FREE;

                    if (level.getReplayCount() == 0 && getLevelNumber(levelID) > getLevelNumber(levelTypeLastUnlockedLevel[type])) {
                        if (level.previousLevel == null || level.previousLevel.getReplayCount() != 0) {
                            levelTypeLastUnlockedLevel[type] = levelID;
                            if (!type.Equals(LevelType.SOCIAL)) {
                                MainCamera.levelPackProps[MainCamera.levelTypeScreen[type]].currentScreenId = getLevelNumber(levelTypeLastUnlockedLevel[type]) / 9;
                                MainCamera.refreshLevelPagePosition(type);
                            }
                        }
                    }
                    return false;
                }
                return true;
            } catch (ArgumentOutOfRangeException) {
                Debug.LogError("Currencies Not loaded. Problem with soomla initialization");
                return true;
            }
        }

        throw new UnityException("Level does not exist " + levelID);
    }

    /// <summary>
    /// Parses the number after the first underscore. For example, "FREE_12" yields 12, and a null,
    /// underscore-less or non-numeric ID yields -1.
    /// </summary>
    public static int getLevelNumber(string levelID) {
        try {
            return int.Parse(levelID.Split('_')[1]);
        } catch (FormatException) {
            Debug.Log("Invalid levelID format levelID: " + levelID);
            return -1;
        } catch (IndexOutOfRangeException) {
            Debug.Log("Invalid levelID format levelID: " + levelID);
            return -1;
        } catch (NullReferenceException) {
            Debug.Log("levelID is null");
            return -1;
        }
    }

    /// <summary>
    /// Only PREMIUM levels can be premium-locked, and then only while the premium license is
    /// absent. An unknown ID counts as locked.
    /// </summary>
    public static bool IsLockedPremium(string levelID) {
        if (levelExists(levelID)) {
            if (!levels[levelID].levelType.Equals(LevelType.PREMIUM))
                return false;
            bool hasPremiumLicense = DataStore.instance.nonConsExists(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID);
            return !hasPremiumLicense;
        }
        return true;

    }

    public static string getCurrentLevelID() {
        return currentLevelID;
    }

    public static void setCurrentLevelID(string levelID) {
        currentLevelID = levelID;
    }

    public static string getLastUnlockedLevelID(LevelType type) {
        if (type.Equals(LevelType.PREMIUM))
            type = LevelType.FREE;
        return levelTypeLastUnlockedLevel[type];
    }

    /// <summary>
    /// Follows the next links, skipping premium levels the player cannot open. DAILY levels and IDs
    /// not in the registry give null.
    /// </summary>
    public static string getNextLevel(string levelID) {

        GenericLevel level = getLevel(levelID);

        if (level == null || level.getLevelType().Equals(LevelType.DAILY))
            return null;

        GenericLevel nextLevel = level.nextLevel;

        if (nextLevel == null) {
            Debug.LogError("next level not found for " + levelID);
            return null;
        }

        while (nextLevel != null && levelExists(nextLevel.levelID) && IsLockedPremium(nextLevel.levelID)) {
            nextLevel = nextLevel.nextLevel;
        }

        if (nextLevel == null || !levelExists(nextLevel.levelID))
            return null;

        return nextLevel.levelID;
    }

    /// <summary>
    /// Returns the immediate next link without skipping locked premium levels.
    /// </summary>
    public static string getNextLevel2(string levelID) {
        GenericLevel level = getLevel(levelID);

        if (level == null || level.getLevelType().Equals(LevelType.DAILY))
            return null;

        GenericLevel nextLevel = level.nextLevel;

        if (nextLevel == null || !levelExists(nextLevel.levelID)) {
            Debug.LogError("next level not found for " + levelID);
            return null;
        }

        return nextLevel.levelID;
    }

    /// <summary>
    /// Mirror of getNextLevel that walks backwards past locked premium levels.
    /// </summary>
    public static string getPreviousLevel(string levelID) {

        GenericLevel level = getLevel(levelID);

        if (level == null || level.getLevelType().Equals(LevelType.DAILY))
            return null;

        GenericLevel prevLevel = level.previousLevel;

        if (prevLevel == null) {
            Debug.LogError("previous level not found for " + levelID);
            return null;
        }

        while (levelExists(prevLevel.levelID) && IsLockedPremium(prevLevel.levelID)) {
            prevLevel = prevLevel.previousLevel;
        }

        if (!levelExists(prevLevel.levelID))
            return null;

        return prevLevel.levelID;
    }

    /// <summary>
    /// Returns the registry's live key collection, so keys added later appear in it.
    /// </summary>
    public static ICollection getLevelKeys() {
        return levels.Keys;
    }
}
