// Stand-in for UnityEngine.PlayerPrefs (Unity engine): ints and strings kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Every change is written through to the file.</summary>
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Store Data => store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);

        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Save(); }

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        private static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));

        /// <summary>Stand-in only: drops the in-memory values and reads the file again, as a new app start would.</summary>
        public static void Reload() => store = null;

        /// <summary>Engine.Reset: no prefs, and no file.</summary>
        internal static void Reset()
        {
            store = null;
            File.Delete(FilePath);
        }
    }
}
