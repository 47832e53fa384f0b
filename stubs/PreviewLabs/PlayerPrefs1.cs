// Stand-in for the save-file library (PreviewLabs.PlayerPrefs1): keys and values kept in one
// text file under Application.persistentDataPath, read on first use and written by Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs1
	{
		const string FILE_NAME = "PlayerPrefs1.txt";
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, FILE_NAME); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					values = new Dictionary<string, string>();
					loadedFrom = FilePath;
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
						}
				}
				return values;
			}
		}

		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static float GetFloat(string key, float defaultValue)
		{
			string s;
			return Values.TryGetValue(key, out s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}

		public static void Flush()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value.Replace("\\", "\\\\").Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}

		/// <summary>Forgets what was read, so the next use reads the file again (a new start).</summary>
		public static void Reload() { values = null; }
	}
}
