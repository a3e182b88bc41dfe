using Xunit;

/// <summary>Start, language, navigation, level map, quit, toast, log viewer.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void startsAtTheMainMenuWithTheLanguagePopupOnTheFirstRunOnly()
	{
		string first = Run("show");
		Assert.Contains("screen: MAINMENU", first);
		Assert.Contains("popups: LanguagePopUp", first);
		Run("tap English");
		Start();
		string second = Run("show");
		Assert.Contains("screen: MAINMENU", second);
		Assert.DoesNotContain("LanguagePopUp", second);
	}
}
