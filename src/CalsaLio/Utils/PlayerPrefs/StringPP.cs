namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A string kept in player prefs under one key; unset reads as empty.
    /// </summary>
    public class StringPP
    {
        private readonly string key;

        public StringPP(string key)
        {
            this.key = key;
        }

        public string Value
        {
            get => HPlayerPrefs.GetString(key);
            set => HPlayerPrefs.SetString(key, value);
        }
    }
}
