/*
 * Declares the current word's state: timer, loading progress, collected string, claim availability
 * and timer boosts. It can skip the wait, try a claim and refresh.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface IWordData
    {
        int TimeUntil { get; }
        float LoadingProgress { get; }
        string CurrentWord { get; }
        bool IsClaimAvailable { get; }
        bool IsTimerBoostEnabled { get; }
        string CollectedString { get; set; }
        int TimerBoostCount { get; }
        bool IsWordActive { get; }
        void SkipWordTime();
        bool TryClaimWord();
        void Refresh();
    }
}
