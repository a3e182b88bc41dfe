using Xunit;

/// <summary>Playing a level by swipes: its preview, the operations, the win, the loss on time, hints.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void aLevelShowsItsPreviewThenEachSwipeAppliesItsOperationAndAFailedResultLeavesTheNumber()
	{
		Run("tap English");
		winTheTutorialLevel();
		Run("tap QuitToLevelMenuButton");
		Assert.Equal(MainCameraScreen.LEVELPACKSTANDARD, MainCamera.getScreen());
		Run("tap Level0");
		string preview = Run("show");
		Assert.Contains("popups: LevelInfoPopUp", preview);
		Assert.Contains("LevelInfoPopUp/Level = 0", preview);
		Assert.Contains("LevelInfoPopUp/Initial = 5", preview);
		Assert.Contains("LevelInfoPopUp/Target = 9", preview);
		Assert.Contains("LevelInfoPopUp/MovesFor3Stars/Moves = 2", preview);
		Assert.Contains("LevelInfoPopUp/MovesFor2Stars/Moves = 3", preview);
		Assert.Contains("LevelInfoPopUp/MovesFor1Stars/Moves = 15", preview);

		Run("tap PlayLevelButton");
		string playing = Run("wait 4") + Run("show");
		Assert.InRange(int.Parse(value(playing, "Game/Time/Number")), 490, 500);
		Assert.Equal("0", value(playing, "Game/Moves/Number"));
		Assert.Equal("9", value(playing, "Game/Target/Number"));
		Assert.Equal("5", value(playing, "Game/CenterNumber/Number"));
		Assert.Contains("Game/UpButton/Function = - 1", playing);
		Assert.Contains("Game/DownButton/Function = + 1", playing);
		Assert.Contains("Game/LeftButton/Function = ÷ 2", playing);
		Assert.Contains("Game/RightButton/Function = x 2", playing);

		Assert.Equal(new[] { "4", "1" }, swipe("up"));
		Assert.Equal(new[] { "5", "2" }, swipe("down"));
		// 5 ÷ 2 is inexact
		Assert.Equal(new[] { "5", "2" }, swipe("left"));
		Assert.Equal(new[] { "10", "3" }, swipe("right"));
		for (int i = 0; i < 8; i++)
			swipe("right");
		Assert.Equal(new[] { "5120", "12" }, swipe("right"));
		// 5120 x 2 = 10240 is past the limit
		Assert.Equal(new[] { "5120", "12" }, swipe("right"));
	}

	[Fact]
	public void aWinGivesStarsAndPointsKeepsTheBestsAndLeadsToTheNextOrPreviousLevelARetryOrTheMenu()
	{
		Run("tap English");
		winTheTutorialLevel();
		string sparkles = "";
		for (int waited = 0; waited < 7; waited++)
			sparkles += Run("wait 1") + Run("show");
		Assert.Matches(@"GameWinPopUp/Stars/Sparkle\d = \d+ particles", sparkles);
		string first = Run("show");
		Assert.Contains("popups: GameWinPopUp", first);
		Assert.Contains(value(first, "GameWinPopUp/Message"), new[] { "PERFECT!", "BRILLIANT!", "GENIUS!", "OUTSTANDING!", "SUPERB!", "FLAWLESS!" });
		Assert.Contains("GameWinPopUp/Stars/Star3 = ★", first);
		// 3 stars of 8 points, less one for each full 5 s of the 13 s taken
		Assert.Equal("22", value(first, "GameWinPopUp/Points"));
		Assert.Contains("[GameWinPopUp/Navigation/PreviousButton] (off)", first);

		Run("tap NextButton");
		Assert.Contains("LevelInfoPopUp/Level = 1", Run("wait 2") + Run("show"));
		Run("tap PlayLevelButton");
		Run("wait 4");
		// 6 - 2 + 1, x 2: three moves for two stars
		Run("swipe up");
		Run("swipe down");
		Run("swipe left");
		string second = Run("wait 10") + Run("show");
		Assert.Contains(value(second, "GameWinPopUp/Message"), new[] { "GREAT JOB!", "VERY NICE!", "SHARP THINKING!", "IMPRESSIVE!" });
		Assert.Contains("GameWinPopUp/Stars/Star2 = ★", second);
		Assert.DoesNotContain("Star3", second);
		// 2 stars of 8 points, less one for the 7 s taken
		Assert.Equal("15", value(second, "GameWinPopUp/Points"));
		Assert.Equal(5, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
		Assert.Equal(22 + 15, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));

		Run("tap PreviousButton");
		Assert.Contains("LevelInfoPopUp/Level = 0", Run("wait 2") + Run("show"));
		Run("tap PlayLevelButton");
		Run("wait 4");
		Run("swipe right");
		Run("swipe up");
		Run("wait 10");
		Run("tap MenuRetryButton");
		string retried = Run("show");
		Assert.DoesNotContain("GameWinPopUp", retried);
		Assert.Equal("5", value(retried, "Game/CenterNumber/Number"));
		Assert.Equal("0", value(retried, "Game/Moves/Number"));
		Run("wait 5");
		Run("swipe right");
		Run("swipe up");
		// quit as soon as the win shows, before its points count up: the next win still counts up its own
		Run("wait 3");
		Run("tap QuitToMenuButton");
		Assert.Equal(MainCameraScreen.MAINMENU, MainCamera.getScreen());
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		Run("tap Level1");
		Run("tap PlayLevelButton");
		long best = long.Parse(value(solve() + Run("wait 7") + Run("show"), "GameWinPopUp/Points"));
		Assert.True(best > 15);

		// the bests kept: the faster replays of level 0 gave 24 points, 2 more than its first win
		Start();
		Assert.Equal(3, GenericLevel.getLevel("FREE_0").getMaxStarsEarnt());
		Assert.Equal(24, GenericLevel.getLevel("FREE_0").getMaxPointsEarnt());
		Assert.Equal(3, GenericLevel.getLevel("FREE_1").getMaxStarsEarnt());
		Assert.Equal(best, GenericLevel.getLevel("FREE_1").getMaxPointsEarnt());
		Assert.Equal(6, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
		Assert.Equal(24 + best, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));
	}

	[Fact]
	public void theGameIsLostWhenTheTimeRunsOutAndCanBeRetried()
	{
		Run("tap English");
		winTheTutorialLevel();
		Run("tap NextButton");
		Run("wait 2");
		Run("tap PlayLevelButton");
		string lost = Run("wait 52") + Run("show");
		Assert.Contains("popups: GameLostPopUp", lost);
		Assert.Equal("0", value(lost, "Game/Time/Number"));
		Run("tap MenuRetryButton");
		string retried = Run("show");
		Assert.DoesNotContain("GameLostPopUp", retried);
		Assert.Equal("50", value(retried, "Game/Time/Number"));
		Assert.Equal("6", value(retried, "Game/CenterNumber/Number"));
		Assert.Equal(0, GenericLevel.getLevel("FREE_1").getMaxStarsEarnt());
	}

	[Fact]
	public void aHintShowsTheNextMoveOfAShortestPathUntilNoneAreLeftOrThereIsNoPath()
	{
		Run("tap English");
		winTheTutorialLevel();
		Run("tap NextButton");
		Run("wait 2");
		Run("tap PlayLevelButton");
		Run("wait 4");
		// 6 to 10 in two moves: each hint is spent and followed to the win
		Assert.Equal("5", value(Run("show"), "Game/HintButton/Count"));
		Run("tap HintButton");
		Run("swipe " + hinted());
		Run("tap HintButton");
		Assert.Equal("3", value(Run("show"), "Game/HintButton/Count"));
		Run("swipe " + hinted());
		Assert.Equal("10", value(Run("show"), "Game/CenterNumber/Number"));
		Assert.Equal(3, GenericLevel.getLevel("FREE_1").getMaxStarsEarnt());
		Run("wait 2");

		// 6 x 2 ten times: 6144 is too far from 10 for a path, and nothing is spent
		Run("tap MenuRetryButton");
		Run("wait 5");
		for (int i = 0; i < 10; i++)
			Run("swipe left");
		Run("tap HintButton");
		string noPath = Run("show");
		Assert.Contains("popups: HintRetryPopUp", noPath);
		Assert.Equal("3", value(noPath, "Game/HintButton/Count"));
		Assert.Empty(hinted());

		Run("tap MenuRetryButton");
		Run("wait 5");
		for (int i = 0; i < 3; i++)
		{
			Run("tap HintButton");
			Assert.NotEmpty(hinted());
			Run(i % 2 == 0 ? "swipe up" : "swipe down");
		}
		Assert.Equal(5, DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID));
		Run("tap HintButton");
		string none = Run("show");
		Assert.Contains("popups: BuyUndosPopUp", none);
		Assert.Contains("BuyUndosPopUp/Hints = 0", none);
	}

	// The centre number and the moves after a swipe.
	string[] swipe(string direction)
	{
		string shown = Run("swipe " + direction) + Run("show");
		return new[] { value(shown, "Game/CenterNumber/Number"), value(shown, "Game/Moves/Number") };
	}

	// The way the hint's swipe hand points, as show tells it; empty when it is hidden.
	string hinted() => value(Run("show"), "Game/Swipe/Hand").Replace("white ", "");
}
