/*
 * Declares an economy items config with an ID, an enabled flag and an item list. It is filled from
 * a JSON string, and single items are removed by customization ID.
 */
using CalsaLio.API;
using System.Collections.Generic;

namespace CalsaLio.Economy.Proxy
{
    public interface IEconomyItemsConfig
    {
        string ConfigID { get; }
        bool IsEnabled { get; }

        List<BaseEconomyItem> EconomyItems { get; }

        void ApplyJson(string jsonString);
        void RemoveItem(CustomizationID customizationID);
    }
}
