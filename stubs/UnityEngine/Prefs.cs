// Stand-in for UnityEngine (Unity engine): PlayerPrefs, kept in playerprefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // value text prefixed by its kind, "s:" (strings are all the game keeps)
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Application.persistentDataPath == null ? null : Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Load()
        {
            values = FilePath != null && System.IO.File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        public static void Save()
        {
            if (FilePath != null) System.IO.File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        static string Get(string key, string kind) => values.TryGetValue(key, out var v) && v.StartsWith(kind) ? v.Substring(2) : null;
        static void Set(string key, string kind, string v) { values[key] = kind + v; Save(); }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() { values.Clear(); Save(); }
        public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, "s:", value);
    }
}
