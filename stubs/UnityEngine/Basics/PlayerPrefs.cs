// Stand-in for UnityEngine.PlayerPrefs (Unity engine): typed key/value preferences kept in a JSON
// file in Application.persistentDataPath, written on every change so they survive a restart.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private const string FILE_NAME = "PlayerPrefs.json";
        private static Store s_Store;
        private static string s_LoadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, FILE_NAME); } }

        // Loads again when the data folder changes (a test pointing TM_PERSISTENT_DATA_PATH elsewhere).
        private static Store Data
        {
            get
            {
                string path = FilePath;
                if (s_Store == null || s_LoadedFrom != path)
                {
                    s_Store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
                    s_LoadedFrom = path;
                }
                return s_Store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Data.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Data.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Data.Strings.TryGetValue(key, out string v) ? v : defaultValue; }

        /// <summary>
        /// Unity keeps changes in memory until Save or quit, but here every setter, DeleteKey and
        /// DeleteAll write the whole file at once.
        /// </summary>
        public static void SetInt(string key, int value) { Store d = Remove(key); d.Ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Store d = Remove(key); d.Floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Store d = Remove(key); d.Strings[key] = value; Save(); }

        public static bool HasKey(string key) { Store d = Data; return d.Ints.ContainsKey(key) || d.Floats.ContainsKey(key) || d.Strings.ContainsKey(key); }
        public static void DeleteKey(string key) { Remove(key); Save(); }
        public static void DeleteAll() { Store d = Data; d.Ints.Clear(); d.Floats.Clear(); d.Strings.Clear(); Save(); }

        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented)); }

        private static Store Remove(string key)
        {
            Store d = Data;
            d.Ints.Remove(key); d.Floats.Remove(key); d.Strings.Remove(key);
            return d;
        }
    }
}
