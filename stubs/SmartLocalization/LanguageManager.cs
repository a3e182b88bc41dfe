// Stands in for SmartLocalization.LanguageManager (Smart Localization for Unity).
// A plain stand-in: reads the game's language files from Resources/Languages/<code>.txt beside the
// game's build output. Each file is UTF-8 with one key=value a line, split at the first '=';
// the value is kept as written except that the two characters \n become a line break. Blank
// lines and lines starting with '#' are skipped. The languages supported are the files present.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	public class LanguageManager
	{
		private const string defaultLanguage = "en";

		private static LanguageManager instance;

		public static LanguageManager Instance {
			get {
				if (instance == null) {
					instance = new LanguageManager();
				}
				return instance;
			}
		}

		public event ChangeLanguageEventHandler OnChangeLanguage;

		public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

		public string LoadedLanguage {
			get { return CurrentlyLoadedCulture == null ? null : CurrentlyLoadedCulture.languageCode; }
		}

		private readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Languages");
		private readonly HashSet<string> supportedCodes = new HashSet<string>();
		private Dictionary<string, string> texts = new Dictionary<string, string>();

		private LanguageManager()
		{
			if (Directory.Exists(folder)) {
				foreach (string file in Directory.GetFiles(folder, "*.txt")) {
					supportedCodes.Add(Path.GetFileNameWithoutExtension(file));
				}
			}
			if (IsLanguageSupported(defaultLanguage)) {
				load(defaultLanguage);
			}
		}

		/// <summary>
		/// The loaded language's text for the key, or null when it has none.
		/// </summary>
		public string GetTextValue(string key)
		{
			string value;
			if (key != null && texts.TryGetValue(key, out value)) {
				return value;
			}
			return null;
		}

		public bool IsLanguageSupported(string languageCode)
		{
			return languageCode != null && supportedCodes.Contains(languageCode);
		}

		public SmartCultureInfo GetCultureInfo(string languageCode)
		{
			return IsLanguageSupported(languageCode) ? new SmartCultureInfo(languageCode) : null;
		}

		/// <summary>
		/// The operating system's language when a file is there for it (full name such as pt-BR first,
		/// then the two-letter code), else null.
		/// </summary>
		public SmartCultureInfo GetSupportedSystemLanguage()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			if (IsLanguageSupported(culture.Name)) {
				return new SmartCultureInfo(culture.Name);
			}
			return GetCultureInfo(culture.TwoLetterISOLanguageName);
		}

		public void ChangeLanguage(SmartCultureInfo cultureInfo)
		{
			ChangeLanguage(cultureInfo.languageCode);
		}

		public void ChangeLanguage(string languageCode)
		{
			if (!IsLanguageSupported(languageCode)) {
				UnityEngine.Debug.LogError("LanguageManager: language " + languageCode + " is not supported");
				return;
			}
			load(languageCode);
			if (OnChangeLanguage != null) {
				OnChangeLanguage(this);
			}
		}

		private void load(string languageCode)
		{
			Dictionary<string, string> loaded = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(folder, languageCode + ".txt"))) {
				int separator = line.IndexOf('=');
				if (line.Trim().Length == 0 || line.StartsWith("#") || separator < 0) {
					continue;
				}
				loaded[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", "\n");
			}
			texts = loaded;
			CurrentlyLoadedCulture = new SmartCultureInfo(languageCode);
		}
	}
}
