/*
 * Counts games played without the challenges window being shown, with a reset.
 */
namespace CalsaLio.Statistics.API
{
    public interface IChallengesWindowStatistics
    {
        int GamesPlayedWithoutShown { get; }
        void ResetGamesCounter();
    }
}
