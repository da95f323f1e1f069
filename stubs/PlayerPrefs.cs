// Stand-in for Unity's PlayerPrefs: kept in memory, written by Save to PlayerPrefs.txt in the working folder and read back on first use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		public static IReadOnlyDictionary<string, object> All => Prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (var parts in File.ReadAllLines(FileName).Select(l => l.Split('\t')))
							prefs[parts[0]] = parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2]);
				}
				return prefs;
			}
		}

		public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) => Prefs.Remove(key);
		public static void DeleteAll() => prefs = new Dictionary<string, object>();

		/// <summary>
		/// Unity also writes prefs to disk when the application quits; in this stub only Save
		/// writes the file.
		/// </summary>
		public static void Save() =>
			File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + (p.Value is float f ? "f\t" + f.ToString(CultureInfo.InvariantCulture) : "i\t" + p.Value)));
	}
}
