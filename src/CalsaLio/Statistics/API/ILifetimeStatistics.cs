/*
 * Settable lifetime counters for games, sessions, taps, ads, interstitials and current level;
 * TapsCount is a uint, so it reaches 4294967295, not 2147483647.
 */
namespace CalsaLio.Statistics.API
{
    public interface ILifetimeStatistics
    {
        int GamesPlayed { get; set; }
        int SessionsCount { get; set; }
        uint TapsCount { get; set; }
        int AdsDisplayedCount { get; set; }
        int InterstitialAdsDisplayedCount { get; set; }
        int CurrentLevel { get; set; }
    }
}
