using CalsaLio.Strange;
using CalsaLio.API;

namespace CalsaLio.Economy.AdItems.Signals
{
    /// <summary>
    /// A video for an ad item was watched to the end.
    /// </summary>
    public class OnAdItemVideoCompletedSignal : HSignal<CustomizationID>
    {
    }
}
