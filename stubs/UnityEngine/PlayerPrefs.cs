// Stand-in for the Unity engine: PlayerPrefs, kept in persistentDataPath/PlayerPrefs.json (written by Save, read at first use and at Host.Reset).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		// Each key is saved as [type, value]: type "int", "float" or "string".
		internal static void Load()
		{
			s_Values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			var saved = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath));
			foreach (var pair in saved)
			{
				string v = pair.Value[1];
				s_Values[pair.Key] = pair.Value[0] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
					: pair.Value[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		static Dictionary<string, object> Values
		{
			get { if (s_Values == null) Load(); return s_Values; }
		}

		public static void Save()
		{
			var saved = new Dictionary<string, string[]>();
			foreach (var pair in Values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				saved[pair.Key] = new[] { type, System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture) };
			}
			File.WriteAllText(FilePath, JsonSerializer.Serialize(saved));
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
	}
}
