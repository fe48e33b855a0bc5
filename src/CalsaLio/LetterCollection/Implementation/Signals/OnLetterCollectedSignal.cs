using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    /// <summary>
    /// A letter of the word was collected.
    /// </summary>
    public class OnLetterCollectedSignal : HSignal<char>
    {
    }
}
