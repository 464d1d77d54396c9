// Stand-in for Unity's UnityEngine.PlayerPrefs: values kept in persistentDataPath/PlayerPrefs.json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_values == null)
					s_values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				return s_values;
			}
		}

		static string Get(string key, char kind) =>
			Values.TryGetValue(key, out string v) && v.Length > 1 && v[0] == kind ? v.Substring(2) : null;

		static void Set(string key, char kind, string value)
		{
			// Every change writes the file at once, where Unity keeps changes in memory until Save
			// or quit.
			Values[key] = kind + ":" + value;
			Save();
		}

		public static int GetInt(string key, int defaultValue) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static float GetFloat(string key, float defaultValue) => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
		public static void SetString(string key, string value) => Set(key, 's', value);
		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
	}
}
