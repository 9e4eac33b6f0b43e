// Stand-in for Unity's PlayerPrefs: the keys are kept in a JSON file under Application.persistentDataPath,
// written at each change, so they outlive a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			/// <summary>
			/// Strings and ints are stored apart, so one key can hold both. Unity keeps one value
			/// per key, and setting it with another type replaces it.
			/// </summary>
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
		}

		static Store store;
		static string file;

		static Store Data
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (path == file) return store;
				file = path;
				return store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
			}
		}

		static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(store)); }

		public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }

		public static void SetString(string key, string value)
		{
			Data.strings[key] = value;
			Save();
		}

		public static void SetInt(string key, int value)
		{
			Data.ints[key] = value;
			Save();
		}
	}
}
