using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that playing a level rests on, through the game's own classes in the started game: the level
/// chain and its locks, stars and points, the hint's path.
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

		// the licence as a paid purchase gives it (StoreTests buys it)
		DataStore.instance.giveNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID);
		Assert.False(GenericLevel.IsLockedPremium("FREE_6"));
		Assert.Equal("FREE_6", GenericLevel.getNextLevel("FREE_5"));
		Assert.Equal("FREE_6", GenericLevel.getPreviousLevel("FREE_7"));
	}

	[Fact]
	public void aWinPastTheLastSegmentGivesNoStarsAndPointsStopAtZero()
	{
		Run("tap English");
		// FREE_5: segments 3, 4, 15, 9 points a star; 9 less 10 is no points
		win("FREE_5", 14, 0);
		Assert.Equal(1, GenericLevel.getLevel("FREE_5").getMaxStarsEarnt());
		Assert.Equal(0, GenericLevel.getLevel("FREE_5").getMaxPointsEarnt());
		// FREE_7: segments 2, 5, 15
		win("FREE_7", 15, 50);
		Assert.Equal(0, GenericLevel.getLevel("FREE_7").getMaxStarsEarnt());
		Assert.Equal(0, GenericLevel.getLevel("FREE_7").getMaxPointsEarnt());
		Assert.Equal(1, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
		Assert.Equal(0, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));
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
		// FREE_0: 5 to 9 by up - 1, down + 1, left ÷ 2, right x 2; 21 ÷ 2 is no move, so 21 - 1 ÷ 2 - 1
		Assert.Equal(TouchDirection.Up, direction(21, GenericLevel.getLevel("FREE_0")));
		Assert.Equal(TouchDirection.Left, direction(20, GenericLevel.getLevel("FREE_0")));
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
