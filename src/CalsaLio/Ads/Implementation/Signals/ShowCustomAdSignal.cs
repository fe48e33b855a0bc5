using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Signals
{
    /// <summary>
    /// Asks for the Custom rewarded ad; the callback gets true only when the ad finished.
    /// </summary>
    public class ShowCustomAdSignal : HSignal<UnityAction<bool>>
    {
    }
}
