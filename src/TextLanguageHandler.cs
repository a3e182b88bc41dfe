using UnityEngine;

/// <summary>
/// The fonts for translated texts: Kannada needs its own, every other language uses the default.
/// </summary>
public static class TextLanguageHandler {

	private const string defaultFontName = "default";

	public static Font defaultFont {
		get { return Resources.Load(Constants.fontsPath + defaultFontName) as Font; }
	}

	public static Font kannadaFont {
		get { return Resources.Load(Constants.fontsPath + Constants.kannadaFont) as Font; }
	}
}
