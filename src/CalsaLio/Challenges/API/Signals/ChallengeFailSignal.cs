using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    /// <summary>
    /// The game failed the active challenge; carries the fail message.
    /// </summary>
    public class ChallengeFailSignal : HSignal<string>
    {
    }
}
