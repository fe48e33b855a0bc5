using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals.UI
{
    /// <summary>
    /// The letters window shows the next-word timer.
    /// </summary>
    public class OnLettersTimerShowSignal : HSignal
    {
    }
}
