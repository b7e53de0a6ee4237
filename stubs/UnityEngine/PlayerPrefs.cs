// Stand-in for the engine (Unity): player preferences, kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		private static Dictionary<string, string[]> sValues;
		private static string sFile;

		private static Dictionary<string, string[]> values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (sValues == null || sFile != file)
				{
					sFile = file;
					sValues = File.Exists(file)
						? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file))
						: new Dictionary<string, string[]>();
				}
				return sValues;
			}
		}

		private static void set(string key, string kind, string value)
		{
			values[key] = new[] { kind, value };
			// Each set, like each DeleteKey, writes the whole file at once, unlike Unity, which
			// keeps changes in memory until Save is called or the application quits.
			Save();
		}

		private static string get(string key, string kind)
		{
			string[] entry;
			return values.TryGetValue(key, out entry) && entry[0] == kind ? entry[1] : null;
		}

		public static void SetInt(string key, int value) { set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string v = get(key, "int");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v = get(key, "float");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value) { set(key, "string", value); }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue) { return get(key, "string") ?? defaultValue; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			values.Remove(key);
			Save();
		}

		public static void Save()
		{
			Dictionary<string, string[]> all = values;
			File.WriteAllText(sFile, JsonSerializer.Serialize(all));
		}
	}
}
