namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A bool kept in player prefs under one key, stored as 0 or 1.
    /// </summary>
    public class BoolPP
    {
        private readonly string key;
        private readonly bool defaultValue;

        public BoolPP(string key, bool defaultValue = false)
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        public bool Value
        {
            get => HPlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
            set => HPlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static implicit operator bool(BoolPP pp)
        {
            return pp.Value;
        }
    }
}
