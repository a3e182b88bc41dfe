using System.Collections;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that playing a level rests on, through the game's own classes in the started game: the level
/// chain and its locks, stars and points, the hint's path, the session's stats, typed data.
/// </summary>
public class LevelRulesTests : GameTest
{
	[Fact]
	public void levelsChainByTypeInCreationOrderWithPremiumOnesSkippedWithoutTheLicence()
	{
		Run("tap English");
		Assert.Equal(LevelType.PREMIUM, GenericLevel.getLevel("FREE_6").getLevelType());
		Assert.Equal("FREE_1", GenericLevel.getNextLevel("FREE_0"));
		Assert.Equal("FREE_7", GenericLevel.getNextLevel("FREE_5"));
		Assert.Equal("FREE_6", GenericLevel.getNextLevel2("FREE_5"));
		Assert.Equal("FREE_5", GenericLevel.getPreviousLevel("FREE_7"));
		Assert.Null(GenericLevel.getPreviousLevel("FREE_0"));
		Assert.Null(GenericLevel.getNextLevel("SOCIAL_4"));
		var added = new GenericLevel(1, 2, task(), task(), task(), task(), 0, 10, new[] { 1, 2, 15 }, 60, LevelType.SOCIAL);
		Assert.Equal("SOCIAL_5", added.getLevelID());
		Assert.Equal("SOCIAL_5", GenericLevel.getNextLevel("SOCIAL_4"));
		Assert.Equal("SOCIAL_4", GenericLevel.getPreviousLevel("SOCIAL_5"));

		Assert.False(GenericLevel.IsLocked("FREE_0"));
		Assert.True(GenericLevel.IsLocked("FREE_1"));
		Assert.True(GenericLevel.IsLockedPremium("FREE_6"));
		Assert.False(GenericLevel.IsLockedPremium("FREE_5"));
		Assert.True(GenericLevel.IsLockedPremium("FREE_999"));
		Assert.Throws<UnityException>(() => GenericLevel.IsLocked("FREE_999"));

		// the star opens level 1; it becomes the last unlocked once level 0 has been played
		DataStore.instance.giveItem(DataKey.STARS_CURRENCY_ID, 1);
		Assert.False(GenericLevel.IsLocked("FREE_1"));
		Assert.Equal("FREE_0", GenericLevel.getLastUnlockedLevelID(LevelType.FREE));
		GenericLevel.getLevel("FREE_0").incrementReplayCount();
		Assert.False(GenericLevel.IsLocked("FREE_1"));
		Assert.Equal("FREE_1", GenericLevel.getLastUnlockedLevelID(LevelType.PREMIUM));

		SoomlaStore.Market = new PayingMarket();
		Run("tap GoPremiumButton");
		Run("tap BuyPremiumButton");
		Assert.False(GenericLevel.IsLockedPremium("FREE_6"));
		Assert.Equal("FREE_6", GenericLevel.getNextLevel("FREE_5"));
		Assert.Equal("FREE_6", GenericLevel.getPreviousLevel("FREE_7"));
	}

	[Fact]
	public void aWinGivesStarsByTheMovesAgainstTheSegmentsAndPointsLessOneEveryFiveSecondsKeepingTheBest()
	{
		Run("tap English");
		// FREE_3: segments 3, 4, 15, 9 points a star, 50 s; the winning move is not yet counted: 3 moves in 47 s
		win("FREE_3", 2, 3);
		Assert.Equal(3, GenericLevel.getLevel("FREE_3").getMaxStarsEarnt());
		Assert.Equal(18, GenericLevel.getLevel("FREE_3").getMaxPointsEarnt());
		// FREE_4: segments 2, 4, 15, 8 points a star
		win("FREE_4", 3, 50);
		Assert.Equal(2, GenericLevel.getLevel("FREE_4").getMaxStarsEarnt());
		Assert.Equal(16, GenericLevel.getLevel("FREE_4").getMaxPointsEarnt());
		// FREE_5: segments 3, 4, 15, 9 points a star; 9 less 10 is no points
		win("FREE_5", 14, 0);
		Assert.Equal(1, GenericLevel.getLevel("FREE_5").getMaxStarsEarnt());
		Assert.Equal(0, GenericLevel.getLevel("FREE_5").getMaxPointsEarnt());
		// FREE_7: segments 2, 5, 15
		win("FREE_7", 15, 50);
		Assert.Equal(0, GenericLevel.getLevel("FREE_7").getMaxStarsEarnt());
		Assert.Equal(0, GenericLevel.getLevel("FREE_7").getMaxPointsEarnt());
		Assert.Equal(6, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
		Assert.Equal(18 + 16, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));

		// a worse replay keeps the best; a better one pays only the difference
		win("FREE_3", 14, 0);
		Assert.Equal(3, GenericLevel.getLevel("FREE_3").getMaxStarsEarnt());
		Assert.Equal(18, GenericLevel.getLevel("FREE_3").getMaxPointsEarnt());
		win("FREE_4", 1, 50);
		Assert.Equal(3, GenericLevel.getLevel("FREE_4").getMaxStarsEarnt());
		Assert.Equal(24, GenericLevel.getLevel("FREE_4").getMaxPointsEarnt());
		Assert.Equal(7, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
		Assert.Equal(18 + 24, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));
	}

	[Fact]
	public void theHintFollowsAShortestPathWithExactMovesAndFindsNoneOutOfReach()
	{
		// FREE_1: 6 to 10 by up - 2, down + 1, left x 2, right - 1
		GenericLevel level = GenericLevel.getLevel("FREE_1");
		var path = new List<long>();
		AStarPathFinder.findPath(6, level, ref path);
		Assert.Equal(3, path.Count);
		Assert.Equal(10, path[0]);
		Assert.Equal(TouchDirection.Left, direction(5, level));
		Assert.Equal(TouchDirection.Up, direction(12, level));
		Assert.Equal(TouchDirection.Down, direction(9, level));
		Assert.Equal(TouchDirection.Up, direction(7, level));
		Assert.Equal(TouchDirection.None, direction(10, level));
		Assert.Equal(TouchDirection.None, direction(6144, level));
		// FREE_0: 5 to 9 by up - 1, down + 1, left ÷ 2, right x 2; 21 ÷ 2 is no move, so 21 - 1 ÷ 2 - 1
		Assert.Equal(TouchDirection.Up, direction(21, GenericLevel.getLevel("FREE_0")));
		Assert.Equal(TouchDirection.Left, direction(20, GenericLevel.getLevel("FREE_0")));
	}

	[Fact]
	public void aStatStaysWithinItsBoundsAndReportsItsTerminalValue()
	{
		var stat = new PlayerStat(PlayerStatKey.PLAYER_TIME, 1, 3, 0, 0, 5);
		Assert.Same(stat, PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_TIME));
		Assert.Equal(PlayerStat.PlayerStatState.ValueIncreased, stat.incrementValueStep(false));
		Assert.Equal(PlayerStat.PlayerStatState.ValueOutofBounds, stat.incrementValueSteps(3, false));
		Assert.Equal(5f, stat.getValue());
		Assert.True(stat.isMaximum());
		Assert.Equal(PlayerStat.PlayerStatState.SameValue, stat.setValue(5, false));
		Assert.Equal(PlayerStat.PlayerStatState.ValueDecreased, stat.decrementValueSteps(4, false));
		Assert.Equal(PlayerStat.PlayerStatState.TerminalValue, stat.decrementValueStep(false));
		Assert.True(stat.isMinimum());
		Assert.Equal(PlayerStat.PlayerStatState.ValueOutofBounds, stat.decrementValueStep(false));
		Assert.Equal(0f, stat.getValue());

		var moves = new PlayerStat(PlayerStatKey.PLAYER_MOVES, 1);
		Assert.Equal(PlayerStat.PlayerStatState.ValueIncreased, moves.incrementValueSteps(20, false));
		Assert.Equal(20f, moves.getValue());
		PlayerStat.resetStats(false);
		Assert.Equal(0f, moves.getValue());
	}

	[Fact]
	public void savedDataReadsBackByItsTypeAndDefaultsWhenMissingOrOfAnotherType()
	{
		IDataManager data = DataManager.instance;
		Assert.IsType<SoomlaDataManager>(data);
		data.saveData("test.long", 5L);
		data.saveData("test.bool", true);
		data.saveData("test.double", 2.5);
		data.saveData("test.string", "text");
		data.saveData<IDictionary>("test.map", new Dictionary<string, object> { { "stars", 3L } });

		Start();
		data = DataManager.instance;
		Assert.Equal(5L, data.loadLongData("test.long"));
		Assert.Equal(5L, data.getData<long>("test.long"));
		Assert.Equal(0, data.getData<int>("test.long"));
		Assert.Equal(5, data.loadIntData("test.long"));
		Assert.True(data.loadBoolData("test.bool"));
		Assert.False(data.loadBoolData("test.long"));
		Assert.Equal(2.5, data.loadDoubleData("test.double"));
		Assert.Equal(0, data.loadIntData("test.double"));
		Assert.Equal("text", data.loadStringData("test.string"));
		Assert.Equal(3L, data.loadDictionaryData("test.map")["stars"]);
		Assert.Empty(data.loadDictionaryData("test.none"));
		Assert.Equal(0L, data.loadLongData("test.none"));
		Assert.Equal(0L, data.getData<long>("test.none"));
		Assert.Null(data.loadStringData("test.none"));

		Assert.True(data.deleteData("test.string"));
		Assert.False(data.deleteData("test.string"));
		Assert.Null(data.loadStringData("test.string"));
	}

	static LevelTaskData task()
	{
		return new LevelTaskData(OperationType.ADDITION, 1);
	}

	// The game's success, as the centre number raises it, after the given moves with the given seconds left.
	static void win(string levelID, int moves, int secondsLeft)
	{
		GenericLevel.setCurrentLevelID(levelID);
		PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_MOVES).setValue(moves, false);
		PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_TIME).setValue(secondsLeft, false);
		GameStateBroadcaster.invokeGameSuccessTrigger();
	}

	static TouchDirection direction(long from, GenericLevel level)
	{
		TouchDirection found = TouchDirection.None;
		AStarPathFinder.calculateDirection(from, level, d => found = d, 0);
		return found;
	}
}
