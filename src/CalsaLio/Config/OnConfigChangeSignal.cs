using CalsaLio.Strange;

namespace CalsaLio.Config
{
    /// <summary>
    /// Configs changed (a remote value was applied).
    /// </summary>
    public class OnConfigChangeSignal : HSignal
    {
    }
}
