// Stands in for Soomla.KeyValueStorage (SOOMLA Core for Unity).
// A plain stand-in: a persistent string store kept as a JSON file in the game's data folder.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Soomla
{
	public static class KeyValueStorage
	{
		private const string fileName = "soomla-keyvalue.json";

		private static Dictionary<string, string> values;
		private static string loadedPath;
		private static System.DateTime loadedWriteTime;

		/// <summary>
		/// The stored value, or null when the key has none.
		/// </summary>
		public static string GetValue(string key)
		{
			string value;
			return load().TryGetValue(key, out value) ? value : null;
		}

		public static void SetValue(string key, string val)
		{
			load()[key] = val;
			save();
		}

		public static void DeleteKeyValue(string key)
		{
			if (load().Remove(key)) {
				save();
			}
		}

		// Reads the file again when the data folder changed or the file was written by someone else.
		private static Dictionary<string, string> load()
		{
			string path = Path.Combine(Engine.DataPath, fileName);
			System.DateTime writeTime = File.GetLastWriteTimeUtc(path);
			if (values == null || path != loadedPath || writeTime != loadedWriteTime) {
				values = File.Exists(path)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
					: new Dictionary<string, string>();
				loadedPath = path;
				loadedWriteTime = writeTime;
			}
			return values;
		}

		private static void save()
		{
			File.WriteAllText(loadedPath, JsonSerializer.Serialize(values));
			loadedWriteTime = File.GetLastWriteTimeUtc(loadedPath);
		}
	}
}
