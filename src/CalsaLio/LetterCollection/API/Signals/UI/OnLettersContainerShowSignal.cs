using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals.UI
{
    /// <summary>
    /// The letters window shows the word.
    /// </summary>
    public class OnLettersContainerShowSignal : HSignal
    {
    }
}
