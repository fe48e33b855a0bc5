using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    /// <summary>
    /// The next word's timer ran out and a new word started.
    /// </summary>
    public class OnNextWordAvailableSignal : HSignal
    {
    }
}
