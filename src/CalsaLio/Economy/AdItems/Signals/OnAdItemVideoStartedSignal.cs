using CalsaLio.Strange;
using CalsaLio.API;

namespace CalsaLio.Economy.AdItems.Signals
{
    /// <summary>
    /// A video for an ad item was requested.
    /// </summary>
    public class OnAdItemVideoStartedSignal : HSignal<CustomizationID>
    {
    }
}
