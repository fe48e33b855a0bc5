/*
 * A serializable config entry that links one customization item to one store product ID. Unity
 * stores the private fields, and the read-only properties expose them, with CustomizationID
 * overriding the abstract base member.
 */
namespace CalsaLio.Economy.PaidItems.API
{
    using System;
    using CalsaLio.API;
    using Proxy;
    using UnityEngine;

    [Serializable]
    public class PaidItemConfigData: BaseEconomyItem
    {
        [SerializeField] private CustomizationID customizationId;
        [SerializeField] private string productId;

        public PaidItemConfigData(CustomizationID customizationId, string productId)
        {
            this.customizationId = customizationId;
            this.productId = productId;
        }
        
        public override CustomizationID CustomizationID => customizationId;
        public string ProductId => productId;
    }
}
