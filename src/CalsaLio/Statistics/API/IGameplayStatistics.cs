/*
 * Declares per-game stats: soft currency, a write-only end time and in-gameplay flag, a readable
 * duration, a reset and a recording call.
 */
namespace CalsaLio.Statistics.API
{
    public interface IGameplayStatistics
    {
        int SoftCurrency { get; }
        float LastGameEndTime { set; }
        float LastGameDuration { get; }
        bool IsInGameplay { set; }
        void Reset();
        void TryRecordGameplaySoftCurrency(int value);
    }
}
