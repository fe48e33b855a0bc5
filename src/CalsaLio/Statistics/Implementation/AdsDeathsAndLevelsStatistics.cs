namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// Deaths and levels played since the last interstitial.
    /// </summary>
    public class AdsDeathsAndLevelsStatistics {
        public int Count { get; set; }
    }
}
