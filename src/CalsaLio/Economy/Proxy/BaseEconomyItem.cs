/*
 * Base for config entries that identify an economy item by its customization ID.
 */
namespace CalsaLio.Economy.Proxy
{
    using CalsaLio.API;

    public abstract class BaseEconomyItem
    {
        public abstract CustomizationID CustomizationID { get; }
    }
}
