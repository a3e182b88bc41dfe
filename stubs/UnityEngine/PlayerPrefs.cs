// Plain stand-in for Unity's PlayerPrefs (UnityEngine): no renderer/physics; values kept in a file under Engine.DataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		// Each value is stored with its kind: "i:5", "s:text".
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Engine.DataPath, "playerprefs.json"); } }

		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				return values;
			}
		}

		internal static void Drop() { values = null; }

		static string Get(string key, char kind) {
			return Values.TryGetValue(key, out string v) && v[0] == kind ? v.Substring(2) : null;
		}

		static void Set(string key, char kind, string value) {
			Values[key] = kind + ":" + value;
			// Each set is written to disk at once, whereas Unity writes player prefs only on Save
			// or when the application quits.
			Save();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key) { string v = Get(key, 'i'); return v == null ? 0 : int.Parse(v); }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }

		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, 's', value); }

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}
}
