namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// PlayerPrefs access for the framework; every write is saved at once, so a crash loses
    /// nothing.
    /// </summary>
    public static class HPlayerPrefs
    {
        public static bool HasKey(string key)
        {
            return UnityEngine.PlayerPrefs.HasKey(key);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return UnityEngine.PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            UnityEngine.PlayerPrefs.SetInt(key, value);
            UnityEngine.PlayerPrefs.Save();
        }

        /// <summary>
        /// An unset key reads as an empty string.
        /// </summary>
        public static string GetString(string key)
        {
            return UnityEngine.PlayerPrefs.GetString(key);
        }

        public static string GetString(string key, string defaultValue)
        {
            return UnityEngine.PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            UnityEngine.PlayerPrefs.SetString(key, value);
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
