// Stands in for the anti-cheat library's ObscuredPrefs: values go through the engine's PlayerPrefs as they are.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Keys are used unchanged as PlayerPrefs keys here, whereas the toolkit's class stores each
    /// entry under an encrypted key.
    /// </summary>
    public static class ObscuredPrefs
    {
        public static string GetString(string key) => PlayerPrefs.GetString(key, "");
        public static string GetString(string key, string defaultValue) => PlayerPrefs.GetString(key, defaultValue);
        public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
        public static int GetInt(string key) => PlayerPrefs.GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);
        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
        public static float GetFloat(string key, float defaultValue) => PlayerPrefs.GetFloat(key, defaultValue);
        public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
        public static void DeleteAll() => PlayerPrefs.DeleteAll();
    }
}
