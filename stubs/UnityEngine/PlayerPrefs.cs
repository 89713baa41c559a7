// Stand-in for the Unity engine's PlayerPrefs: saved values in one file (host-side: FilePath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static bool loaded;

        /// <summary>Host-side: the file Save writes and the first use reads; PLAYERPREFS_FILE, else
        /// playerprefs.txt in the working folder.</summary>
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        internal static void Reset()
        {
            values.Clear();
            loaded = false;
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (loaded) return values;
                loaded = true;
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                        : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        /// <summary>
        /// Only Save writes the file in this stub; Unity also writes preferences to disk when the
        /// application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(kv =>
            (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" +
            Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
    }
}
