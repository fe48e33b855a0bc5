namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A long kept in player prefs as text, since prefs hold only 32-bit ints; unset reads as 0.
    /// </summary>
    public class LongPP
    {
        private readonly string key;

        public LongPP(string key)
        {
            this.key = key;
        }

        public long Value
        {
            get
            {
                long.TryParse(HPlayerPrefs.GetString(key), out long value);
                return value;
            }
            set => HPlayerPrefs.SetString(key, value.ToString());
        }
    }
}
