/*
 * Settable per-session counters for games played, deaths and levels, the current stage and the
 * last game's start time. Two ads statistics objects are read-only, one based on deaths and levels
 * and one on time.
 */
using CalsaLio.Statistics.Implementation;

namespace CalsaLio.Statistics.API
{
    public interface ISessionStatistics
    {
        int GamesPlayed { get; set; }
        int DeathsAndLevelsCount { get; set; }
        AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics { get; }
        AdsTimeStatistics AdsTimeStatistics { get; }
        int CurrentStage { get; set; }
        float LastGameStartTime { get; set; }
    }
}
