using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    /// <summary>
    /// Asks for the pause popup of the active challenge; carries its id.
    /// </summary>
    public class ShowChallengePausePopupSignal : HSignal<string>
    {
    }
}
