using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals.UI
{
    /// <summary>
    /// The letters button was clicked.
    /// </summary>
    public class OnLettersButtonClickSignal : HSignal
    {
    }
}
