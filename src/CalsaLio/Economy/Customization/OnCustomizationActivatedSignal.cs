using CalsaLio.Strange;
using CalsaLio.API;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// The item that became active in its category.
    /// </summary>
    public class OnCustomizationActivatedSignal : HSignal<CustomizationID>
    {
    }
}
