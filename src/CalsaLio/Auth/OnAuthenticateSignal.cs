using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    /// <summary>
    /// Dispatched once a sign-in succeeds.
    /// </summary>
    public class OnAuthenticateSignal : HSignal
    {
    }
}
