// Stand-in for the engine's PlayerPrefs (UnityEngine): ints and strings kept in a JSON file under GAME_DATA_DIR (default ~/.ballgame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs;
		static string file;

		static Dictionary<string, object> P {
			get {
				if (prefs != null) return prefs;
				var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ballgame");
				file = Path.Combine(dir, "PlayerPrefs.json");
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (var p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
						prefs[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => P.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => P[key] = value;
		public static string GetString(string key, string defaultValue = "") => P.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => P[key] = value;
		public static bool HasKey(string key) => P.ContainsKey(key);
		public static void Save() {
			var json = JsonSerializer.Serialize(P);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, json);
		}
	}
}
