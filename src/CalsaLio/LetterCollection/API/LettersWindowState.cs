/*
 * Two states for the letters window: the letters container or a timer.
 */
namespace CalsaLio.LetterCollection.API
{
    public enum LettersWindowState
    {
        LettersContainer,
        Timer
    }
}
