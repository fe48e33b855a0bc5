/*
 * Declares letter state: a free-letter flag and count, a timer, an index and a per-gameplay count.
 * It also checks whether a letter may be got, optionally forced, or collected.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface ILetterData
    {
        bool IsFreeLetterAvailable { get; }
        int FreeLettersCount { get; set; }
        int TimeUntil { get; set; }
        int Index { get; set; }
        int LettersCountDuringGameplay { get; set; }
        bool IsGetAvailable(bool force);
        bool IsCollectionAvailable(char letter);
        void Refresh();
    }
}
