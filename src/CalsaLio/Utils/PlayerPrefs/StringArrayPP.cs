using System;

namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A string list kept in player prefs as one string joined by the separator, so items must
    /// not contain it. Empty or unset reads as null.
    /// </summary>
    public class StringArrayPP
    {
        private readonly string key;
        private readonly char separator;

        public StringArrayPP(string key, char separator)
        {
            this.key = key;
            this.separator = separator;
        }

        public string[] Value
        {
            get
            {
                string joined = HPlayerPrefs.GetString(key);
                return joined.Length == 0 ? null : joined.Split(separator);
            }
            set => HPlayerPrefs.SetString(key, string.Join(separator, value));
        }

        public void Add(string item)
        {
            string joined = HPlayerPrefs.GetString(key);
            HPlayerPrefs.SetString(key, joined.Length == 0 ? item : joined + separator + item);
        }

        public void AddUnique(string item)
        {
            string[] items = Value;
            if (items == null || Array.IndexOf(items, item) < 0)
            {
                Add(item);
            }
        }

        public void Clear()
        {
            HPlayerPrefs.SetString(key, string.Empty);
        }
    }
}
