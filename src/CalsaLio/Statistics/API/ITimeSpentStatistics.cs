/*
 * Reports time spent as a long, with calls to update and save and to reset counting.
 */
namespace CalsaLio.Statistics.API
{
    public interface ITimeSpentStatistics
    {
        long GetTime();
        void UpdateAndSave();
        void ResetCounting();
    }
}
