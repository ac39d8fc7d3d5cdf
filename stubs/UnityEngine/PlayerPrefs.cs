// Stand-in for Unity's PlayerPrefs: keys and values in a plain text file, one "key=value" a line,
// at the path in the PLAYERPREFS environment variable (default PlayerPrefs.txt), read at first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    foreach (string line in File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            prefs[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // A value stored with SetString that parses as an int is returned here. Unity keeps
            // each key's type and gives the default for a key that was set as another type.
            return Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Prefs.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(Path, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }
    }
}
