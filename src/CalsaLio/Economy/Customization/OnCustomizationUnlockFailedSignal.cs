using CalsaLio.Strange;
using CalsaLio.API;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// An item that could not be bought.
    /// </summary>
    public class OnCustomizationUnlockFailedSignal : HSignal<CustomizationID>
    {
    }
}
