/*
 * Drives whole play sessions through GameTest's text commands and checks screens, popups and saved
 * data after each step. The pause menu test follows the clock, the sound toggle and the retry and
 * quit paths, then restarts to see that the sound level is kept. The rank test gives points and
 * times the rank animation. The tutorial test walks the first-run guide twice, failing it once by
 * time, then restarts to see the guide gone. play() is the shared route into level 0 from the main
 * menu.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Pause menu and sound, player rank and stats, the first run's tutorial.</summary>
public class SessionTests : GameTest
{
	[Fact]
	public void theMenuButtonPausesTheClockAndOffersResumeRetryQuitAndTheSoundStateKeptAfterARestart()
	{
		Run("tap English");
		startPastTheTutorial();
		play();
		Run("tap MenuButton");
		string paused = Run("show");
		Assert.Contains("popups: MenuPopUp", paused);
		// The clock reads the same before and after five seconds, so the open menu stops it.
		Assert.Equal(value(paused, "Game/Time/Number"), value(Run("wait 5") + Run("show"), "Game/Time/Number"));

		// In this sequence the first tap mutes, with listener volume 0 and no volume marks, and
		// the second tap sets half volume, shown by a single mark.
		Run("tap SoundControlButton");
		string muted = Run("show");
		Assert.DoesNotContain("SoundControlButton/Volume", muted);
		Assert.Equal(0f, AudioListener.volume);
		Run("tap SoundControlButton");
		string half = Run("show");
		Assert.Contains("MenuPopUp/SoundControlButton/Volume1 = on", half);
		Assert.DoesNotContain("SoundControlButton/Volume2", half);
		Assert.Equal(0.5f, AudioListener.volume);

		Run("tap ReturnButton");
		// After resuming, three seconds take the clock below its paused value.
		Assert.True(int.Parse(value(Run("wait 3") + Run("show"), "Game/Time/Number")) < int.Parse(value(paused, "Game/Time/Number")));
		// One move (5 + 1 = 6) gives the retry below a changed number and move count to reset:
		// back to 500 time, 0 moves and the starting 5.
		Run("swipe down");
		Run("tap MenuButton");
		Run("tap MenuRetryButton");
		string retried = Run("show");
		Assert.Equal("500", value(retried, "Game/Time/Number"));
		Assert.Equal("0", value(retried, "Game/Moves/Number"));
		Assert.Equal("5", value(retried, "Game/CenterNumber/Number"));

		Run("tap MenuButton");
		Run("tap QuitToLevelMenuButton");
		Assert.Equal(MainCameraScreen.LEVELPACKSTANDARD, MainCamera.getScreen());
		Run("tap Level0");
		Run("tap PlayLevelButton");
		Run("tap MenuButton");
		Run("tap QuitToMenuButton");
		Assert.Equal(MainCameraScreen.MAINMENU, MainCamera.getScreen());

		// A restart keeps the half volume chosen in the pause menu, now shown in the others popup.
		Start();
		Run("tap OthersButton");
		string others = Run("show");
		Assert.Contains("OthersPopUp/SoundControlButton/Volume1 = on", others);
		Assert.DoesNotContain("SoundControlButton/Volume2", others);
		Assert.Equal(0.5f, AudioListener.volume);
	}

	[Fact]
	public void pointsRaiseTheRankWithItsAnimationAndTheStatsPopupShowsRankPointsAndTarget()
	{
		Run("tap English");
		startPastTheTutorial();
		// points as the bonus round gives them
		DataStore.instance.giveItem(DataKey.POINTS_CURRENCY_ID, 100);
		// The animation shows the new total within seven seconds and hides the rank panel about
		// three seconds later.
		Assert.Contains("UICanvas/PlayerLevel/Points = 100", Run("wait 7") + Run("show"));
		Assert.DoesNotContain("UICanvas/PlayerLevel", Run("wait 3") + Run("show"));
		Run("tap StatsButton");
		string stats = Run("show");
		Assert.Contains("UICanvas/PlayerLevel/Rank = NUMBER FRESHER", stats);
		Assert.Contains("UICanvas/PlayerLevel/RankNumber = 0", stats);
		Assert.Contains("UICanvas/PlayerLevel/Points = 100", stats);
		// 117 is the points target of the next rank, Number Newbie.
		Assert.Contains("UICanvas/PlayerLevel/TargetPoints = 117", stats);
		Run("tap ReturnButton");
		Assert.DoesNotContain("UICanvas/PlayerLevel", Run("show"));

		// winning level 0 passes the 117 points of Number Newbie
		play();
		// Level 0 is won by 5 × 2 = 10 on the swipe right, then 10 - 1 = 9 on the swipe up.
		Run("swipe right");
		Run("swipe up");
		string counted = Run("wait 7") + Run("show");
		Assert.Contains("UICanvas/PlayerLevel/Rank = NUMBER FRESHER", counted);
		Assert.Contains("UICanvas/PlayerLevel/Points = 117", counted);
		// The rank is saved as 1 while the panel still shows the old rank and the 117 just
		// reached. The new rank appears only after the animation, by which time the bonus screen
		// is in view.
		Assert.Equal(1, DataManager.instance.loadLongData(DataKey.PLAYER_RANK));
		string raised = Run("wait 7.5") + Run("show");
		Assert.Contains("screen: BONUS", raised);
		Assert.Contains("UICanvas/PlayerLevel/Rank = NUMBER NEWBIE", raised);
		Assert.Contains("UICanvas/PlayerLevel/RankNumber = 1", raised);
		Assert.Contains("UICanvas/PlayerLevel/Points = " + DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID), raised);
		Assert.Contains("UICanvas/PlayerLevel/TargetPoints = 300", raised);
	}

	[Fact]
	public void theFirstRunGuidesThroughMenuPacksAndFourSwipesThenPlaysAndNeverAgain()
	{
		Assert.Contains("MainMenu/Instruction = Tap Play to start", Run("tap English") + Run("show"));
		Assert.Contains("PackSelect/Instruction = Tap Standard", Run("tap PlayButton") + Run("show"));
		Assert.Contains("StandardPage0/Instruction = Tap level 0", Run("tap StandardPackButton") + Run("show"));
		Run("tap Level0");
		string intro = Run("wait 3") + Run("show");
		Assert.Contains("popups: IntroScreenPopUp", intro);
		// The intro popup covers the level, and the menu button is not shown yet.
		Assert.DoesNotContain("Game/MenuButton", intro);
		Run("tap ReturnButton");
		Run("wait 2");

		// each step takes its own direction only, shown by the swipe hand
		foreach (var step in new[] { "up left 4", "down up 5", "right left 10" })
		{
			// Each step holds the hand's direction, a wrong swipe that must be ignored, and the
			// number after the right swipe: 5 to 4 up, back to 5 down, then 10 right.
			string[] part = step.Split(' ');
			Assert.Contains("Game/Swipe/Hand = white " + part[0], Run("show"));
			Run("swipe " + part[1]);
			Run("swipe " + part[0]);
			Assert.Equal(part[2], value(Run("show"), "Game/CenterNumber/Number"));
			Run("wait 1");
		}
		// the last step does not take the other direction either, and then the time runs out:
		// the retried level guides through the four steps again
		Assert.Contains("Game/Swipe/Hand = white left", Run("show"));
		Run("swipe right");
		Assert.Equal("10", value(Run("show"), "Game/CenterNumber/Number"));
		Assert.Contains("popups: GameLostPopUp", Run("wait 500") + Run("show"));
		Run("tap MenuRetryButton");
		Run("wait 5");
		Run("tap ReturnButton");
		Run("wait 2");
		// The retried guide runs all four steps: 5 - 1 = 4, 4 + 1 = 5, 5 × 2 = 10, 10 ÷ 2 = 5.
		foreach (var step in new[] { "up 4", "down 5", "right 10", "left 5" })
		{
			string[] part = step.Split(' ');
			Assert.Contains("Game/Swipe/Hand = white " + part[0], Run("show"));
			Run("swipe " + part[0]);
			Assert.Equal(part[1], value(Run("show"), "Game/CenterNumber/Number"));
			Run("wait 1");
		}
		string play = Run("wait 2") + Run("show");
		Assert.Contains("[Game/MenuButton]", play);
		Assert.Equal("0", value(play, "Game/Moves/Number"));
		Run("swipe right");
		Run("swipe up");
		// After the guide the level plays normally, with the moves counter at 0, and is won by
		// right then up.
		Assert.Contains("popups: GameWinPopUp", Run("wait 3") + Run("show"));
		foreach (var key in new[] { DataKey.MAIN_MENU_NOT_FIRST_TIME, DataKey.LEVEL_SELECT_NOT_FIRST_TIME, DataKey.TUTORIAL_NOT_FIRST_TIME, DataKey.GAME_NOT_FIRST_TIME })
			Assert.True(DataManager.instance.loadBoolData(key));
		// one back key from the level map goes back one screen
		Run("tap QuitToLevelMenuButton");
		Run("back");
		Assert.Equal(MainCameraScreen.LEVELPACKSELECT, MainCamera.getScreen());

		Start();
		string again = Run("show") + Run("tap PlayButton") + Run("show") + Run("tap StandardPackButton") + Run("show");
		// After a restart none of the guide's instruction texts appear, and level 0 opens its info
		// popup instead of the intro.
		Assert.DoesNotContain("Instruction", again);
		Run("tap Level0");
		Assert.Contains("popups: LevelInfoPopUp", Run("show"));
	}

	// Level 0 (5 to 9 by -1, +1, ÷2, x2) from the main menu, until its swipes are on.
	void play()
	{
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		Run("tap Level0");
		Run("tap PlayLevelButton");
		Run("wait 5");
	}
}
