namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// Unscaled time of the last interstitial; 0 is the session start.
    /// </summary>
    public class AdsTimeStatistics {
        public float LastAdTime { get; set; }
    }
}
