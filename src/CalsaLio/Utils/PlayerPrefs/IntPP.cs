/*
 * Wraps one int player-prefs key; writes go through HPlayerPrefs, which saves at once.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// An int kept in player prefs under one key.
    /// </summary>
    public class IntPP
    {
        private readonly string key;
        private readonly int defaultValue;

        public IntPP(string key, int defaultValue)
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        public int Value
        {
            // The default is never stored, so an unset key keeps reading it until Value is set.
            get => HPlayerPrefs.GetInt(key, defaultValue);
            set => HPlayerPrefs.SetInt(key, value);
        }

        public static implicit operator int(IntPP pp)
        {
            return pp.Value;
        }
    }
}
