/*
 * When LevelEndManager signals it is ready, looks up the localized text for the win message and
 * sizes the font so the translation fits roughly the width of the source text. The size scales by
 * the ratio of lengths, is capped just above the original, then adjusted per language. Kannada
 * also switches to its own font and skips uppercasing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SmartLocalization;

public class LevelCompletedDisplay : MonoBehaviour {

	public Text levelCompletedText;

	private float originalSize;
	private List<TransitionData> moveUpAnimation;
	public static Vector3 finalPosition = new Vector3 (0.0000000f, 2.800151f, 0.0000000f);

	void Awake () {
		originalSize = levelCompletedText.fontSize;
		LevelEndManager.readyToAnimateDisplay += gameSuccessHandler;
	}
	
	private void gameSuccessHandler(string originalWinMessage) {
		string processedString = LanguageManager.Instance.GetTextValue (Helpers.formatKey(originalWinMessage.ToLower()));
		// For example, a 10-character message at size 40 with a 20-character translation gives 20.
		// An 8-character translation would give 50, which is capped to 40.4.
		float ratioedSize = (originalWinMessage.Length * originalSize) / processedString.Length;
		if (ratioedSize > originalSize * 1.01f) {
			ratioedSize = originalSize * 1.01f;
		}
		// different languages have different width of characters. so scale them.
		if (LanguageManager.Instance.LoadedLanguage.Equals("ja")) {
			ratioedSize = ratioedSize * 0.5f;
		} else if (LanguageManager.Instance.LoadedLanguage.Equals("ko")) {
			ratioedSize = ratioedSize * 0.55f;
		}
		if (LanguageManager.Instance.LoadedLanguage.Equals("kn")) {
			ratioedSize = ratioedSize * 1.5f;
			levelCompletedText.font = TextLanguageHandler.kannadaFont;
			levelCompletedText.text = processedString;
		} else {
			levelCompletedText.font = TextLanguageHandler.defaultFont;
			levelCompletedText.text = processedString.ToUpper();
		}
		// Truncated to an int, so 40.4 becomes 40.
		levelCompletedText.fontSize = (int)ratioedSize;
	}

}
