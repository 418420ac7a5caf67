// Stand-in for the Unity engine's PlayerPrefs: int, float and string values kept in a text file
// named by the environment variable PLAYERPREFS_FILE (default playerprefs.txt), one value a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static Dictionary<string, (char type, string value)> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, (char type, string value)> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, (char, string)>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length == 3) values[parts[1]] = (parts[0][0], parts[2]);
                    }
                return values;
            }
        }

        internal static void Reload() { values = null; }

        static void Set(string key, char type, string value)
        {
            Values[key] = (type, value);
            // Writes the whole file on every set; Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(FilePath, Values.Select(p => p.Value.type + "\t" + p.Key + "\t" + p.Value.value));
        }

        static string Get(string key, char type)
        {
            return Values.TryGetValue(key, out var v) && v.type == type ? v.value : null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key)
        {
            string v = Get(key, 'f');
            return v == null ? 0f : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key) { return Get(key, 's') ?? ""; }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value) { Set(key, 's', value); }
    }
}
