// Stand-in for Unity's PlayerPrefs, kept in a file on Save and when the player quits. FilePath is the host's, not Unity's.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string filePath;

		public static string FilePath
		{
			get => filePath;
			set { filePath = value; prefs = null; }
		}

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (filePath == null || !File.Exists(filePath)) return prefs;
				foreach (string line in File.ReadAllLines(filePath))
				{
					string[] p = line.Split('\t', 3);
					if (p.Length < 3) continue;
					if (p[1] == "int") prefs[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
					else prefs[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;

		public static void Save()
		{
			// Unity always persists prefs, but while FilePath is null, Save writes nothing and
			// values live only in memory.
			if (filePath == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string type = kv.Value is int ? "int" : "float";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
				sb.Append(kv.Key).Append('\t').Append(type).Append('\t').Append(value).Append('\n');
			}
			File.WriteAllText(filePath, sb.ToString());
		}
	}
}
