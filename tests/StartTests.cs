/*
 * Checks starting and moving around the app through GameTest's commands. It covers the language
 * popup on the first run only, a chosen language held over a restart, and buttons, swipes and the
 * back key between screens and pack pages. It also covers stars and premium locks on the level
 * map, quitting by the back key, and toasts. at runs a command and returns the root object now in
 * view, and root finds a root object by name. Start() serves as a restart, to check what persists.
 */
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Start, language, navigation, level map, quit, toast.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void startsAtTheMainMenuWithTheLanguagePopupOnTheFirstRunOnly()
	{
		string first = Run("show");
		Assert.Contains("screen: MAINMENU", first);
		Assert.Contains("popups: LanguagePopUp", first);
		Run("tap English");
		// After a restart on the same data the language popup is gone.
		Start();
		string second = Run("show");
		Assert.Contains("screen: MAINMENU", second);
		Assert.DoesNotContain("LanguagePopUp", second);
	}

	[Fact]
	public void theChosenLanguageLocalizesTheRankAndHoldsAfterARestart()
	{
		Run("tap Japanese");
		Start();
		// The chosen language is loaded after the restart, and the rank name is shown in it.
		Assert.Equal("ja", LanguageManager.Instance.LoadedLanguage);
		Run("tap StatsButton");
		Assert.Contains("UICanvas/PlayerLevel/Rank = 数字の新入り", Run("show"));
		Run("tap ReturnButton");
		Run("tap OthersButton");
		Run("tap ChangeLanguageButton");
		Run("tap English");
		Start();
		Run("tap StatsButton");
		Assert.Contains("UICanvas/PlayerLevel/Rank = NUMBER FRESHER", Run("show"));
	}

	[Fact]
	public void buttonsSwipesAndTheBackKeyMoveBetweenScreensAndPages()
	{
		// The first run's guide (FTEManager) holds the standard pack's swipes and return until its tutorial
		// level; once the guide's pack stage is seen, the next start goes without it.
		Run("tap English");
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		Start();
		Assert.Equal("PackSelect", at("tap PlayButton"));
		// The tap reports that the button is off, since pack 1 is not bought yet.
		Assert.Contains("tap: Pack1Button is off", Run("tap Pack1Button"));
		Assert.Equal("DailyPage0", at("tap DailyPackButton"));
		Assert.Equal("PackSelect", at("back"));
		Assert.Equal("StandardPage0", at("tap StandardPackButton"));
		// Swiping left goes forward one page and swiping right back one; the skip buttons jump
		// from page 0 to page 6 and back to page 0.
		Assert.Equal("StandardPage1", at("swipe left"));
		Assert.Equal("StandardPage2", at("tap NextPageButton"));
		Assert.Equal("StandardPage1", at("tap PreviousPageButton"));
		Assert.Equal("StandardPage0", at("swipe right"));
		Assert.Equal("StandardPage6", at("tap SkipForwardButton"));
		Assert.Equal("StandardPage0", at("tap SkipBackButton"));
		Assert.Equal("PackSelect", at("tap LevelPackReturnButton"));

		// the pack as a paid purchase gives it (StoreTests buys it)
		DataStore.instance.giveNonConsItem(DataKey.LEVEL_PACK_1_NONCONS_PRODUCT_ID);
		Assert.Equal("Pack1Page0", at("tap Pack1Button"));
		Assert.Equal("PackSelect", at("back"));
		Assert.Equal("MainMenu", at("tap ReturnToMenuButton"));

		Assert.Equal("Social", at("tap SocialButton"));
		Run("wait 2");
		Run("tap ReturnButton");
		// The back key returns from the social screen to the main menu.
		Assert.Equal("MainMenu", at("back"));
	}

	[Fact]
	public void theLevelMapShowsStarsAndLocksLevelsByStarsAndByPremium()
	{
		Run("tap English");
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		string locked = Run("show");
		Assert.Contains("StandardPage0/Level1/Locked/StarsToUnlock = 1", locked);
		Assert.Contains("StandardPage0/Level6/LockedPremium = Premium", locked);

		// what LevelEndManager saves when level 0 is won with two stars
		GenericLevel.getLevel("FREE_0").setMaxStarsEarnt(2);
		var stars = root("StandardPage0").At("Level0/Stars").GetComponentsInChildren<Image>(false);
		// Two stars earned light the first two star images white and leave the third grey.
		Assert.Equal(new[] { Color.white, Color.white, new Color(0.6f, 0.6f, 0.6f) }, new[] { stars[0].color, stars[1].color, stars[2].color });
		string unlocked = Run("show");
		Assert.DoesNotContain("Level1/Locked", unlocked);
		Assert.DoesNotContain("Level2/Locked", unlocked);
		// Levels 1 and 2 open on these two stars, while level 3 still needs 6.
		Assert.Contains("StandardPage0/Level3/Locked/StarsToUnlock = 6", unlocked);

		Run("tap Level3");
		// A locked level opens a popup that shows the stars it needs.
		Assert.Contains("StarsNeededPopUp/Stars = 6", Run("show"));
		Run("tap ReturnButton");
		Run("tap Level6");
		Run("tap GoPremiumButton");
		string premium = Run("show");
		// Going premium from a premium-locked level shows two popups at once.
		Assert.Contains("popups: PremiumLockedPopUp, DailyPremiumPopUp", premium);
		Assert.Contains("PremiumLockedPopUp/Locked = Premium levels are locked.", premium);
	}

	[Fact]
	public void theBackKeyQuitsFromTheMainMenuOnceNoPopupIsOpen()
	{
		// The language popup is still open on the first run, so the back key does not quit.
		Run("back");
		Assert.False(Engine.QuitRequested);
		Run("tap English");
		Run("back");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void aToastShowsItsLocalizedTextOnTheCanvasOrOnAHostAndGoes()
	{
		Run("tap Japanese");
		ToastManager.instance.renderToast("Well done!", Vector3.zero);
		ToastManager.instance.renderToast("Perfect!", new Vector3(0, 1, 0), root("MainMenu"));
		string shown = Run("show");
		// Both toasts show in the chosen language, one on the canvas and one under the MainMenu
		// root given as host, and both are gone after three seconds.
		Assert.Contains("UICanvas/Toast/Text = お見事！", shown);
		Assert.Contains("MainMenu/Toast/Text = パーフェクト！", shown);
		Assert.DoesNotContain("Toast", Run("wait 3") + Run("show"));
	}

	// The command, then the root object in view: the screen's, or the page's in a level pack.
	string at(string command)
	{
		Run(command);
		return GameScene.RootName(MainCamera.getScreen());
	}

	static GameObject root(string name)
	{
		foreach (var go in Engine.RootObjects)
			if (go.name == name)
				return go;
		// Returns null when no root object has the name.
		return null;
	}
}
