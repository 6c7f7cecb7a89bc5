using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Foundation
{
    /// <summary>
    /// The application's saved keys and values (PlayerPrefs), keeping track of every key read
    /// with the type it was read as, so that the debug tools can list them; a key stays tracked
    /// once deleted.
    /// </summary>
    public class KeyValueStore
    {
        public static KeyValueStore Instance { get; } = new KeyValueStore();

        public Dictionary<string, Type> Keys { get; } = new Dictionary<string, Type>();

        public static bool HasKey(string key) => PlayerPrefs.HasKey(key);
        public static void DeleteAll() => PlayerPrefs.DeleteAll();

        public static int GetInt(string key, int defaultValue) => _Track(key, PlayerPrefs.GetInt(key, defaultValue));
        public static float GetFloat(string key, float defaultValue) => _Track(key, PlayerPrefs.GetFloat(key, defaultValue));
        public static string GetString(string key, string defaultValue) => _Track(key, PlayerPrefs.GetString(key, defaultValue));

        //! Tracks the key when it holds a value
        private static T _Track<T>(string key, T value)
        {
            if (PlayerPrefs.HasKey(key))
                Instance.Keys[key] = typeof(T);
            return value;
        }
    }
}
