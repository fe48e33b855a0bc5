using CalsaLio.Strange;
using CalsaLio.API;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// An item that became unlocked.
    /// </summary>
    public class OnCustomizationUnlockedSignal : HSignal<CustomizationID>
    {
    }
}
