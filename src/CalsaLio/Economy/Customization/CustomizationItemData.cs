using System;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// One customization item of a category and its soft-currency price.
    /// </summary>
    [Serializable]
    public class CustomizationItemData
    {
        public string id;
        public int price;
    }
}
