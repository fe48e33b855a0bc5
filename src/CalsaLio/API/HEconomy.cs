using System;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    /// <summary>
    /// An economy part of HAPI.
    /// </summary>
    public class HEconomy : IDisposable
    {
        private readonly IEconomyModel economyModel;
        private readonly OnCustomizationActivatedSignal onCustomizationActivatedSignal;
        
        /// <summary>
        /// Subscribes in the constructor. Dispose must run, as HApi.Init does, or a replaced
        /// instance keeps relaying activations.
        /// </summary>
        public HEconomy(strange.framework.api.IInstanceProvider instanceProvider)
        {
            economyModel = instanceProvider.GetInstance<IEconomyModel>();
            onCustomizationActivatedSignal = instanceProvider.GetInstance<OnCustomizationActivatedSignal>();
            
            onCustomizationActivatedSignal.AddListener(ActivateCustomizationItem);
        }
        
        /// <summary>
        /// Explicit implementation, so it is reachable only through an IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[" + nameof(HEconomy) + "] Dispose");
            
            if (onCustomizationActivatedSignal != null)
            {
                onCustomizationActivatedSignal.RemoveListener(ActivateCustomizationItem);
            }
        }
        
        /// <summary>
        /// OnCustomizationItemActivated event. Parameter is an activated CustomizationID.
        /// </summary>
        [PublicAPI]
        public event UnityAction<CustomizationID> OnCustomizationItemActivated;
        
        /// <summary>
        /// Adds soft currency to the wallet.
        /// </summary>
        /// <param name="amount">Amount to add</param>
        [PublicAPI]
        public void AddSoftCurrency(int amount)
        {
            // Not range-checked. A negative amount lowers the balance, and under the default
            // unchecked arithmetic a sum past int.MaxValue wraps negative.
            economyModel.SoftCurrency += amount;
        }

        /// <summary>
        /// Tries to remove soft currency. Returns 'true' if there's enough soft currency to write off.
        /// </summary>
        [PublicAPI]
        public bool TryRemoveSoftCurrency(int amount)
        {
            // An amount equal to the balance succeeds and leaves 0. For example, a balance of 50
            // with amount 60 returns false and leaves the balance unchanged. A negative amount
            // always passes and raises the balance.
            if (economyModel.SoftCurrency >= amount)
            {
                economyModel.SoftCurrency -= amount;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns current soft currency value.
        /// </summary>
        [PublicAPI]
        public int GetSoftCurrency()
        {
            return economyModel.SoftCurrency;
        }
        
        /// <summary>
        /// Returns active customization item ID in the specified category.
        /// </summary>
        /// <param name="category">Customization category</param>
        [PublicAPI]
        public string GetActiveCustomizationItemID(string category)
        {
            return economyModel.GetActiveCustomizationItemID(category);
        }
        
        /// <summary>
        /// Unlocks a customization item specified by a CustomizationID parameter.
        /// </summary>
        [PublicAPI]
        public void UnlockCustomizationItem(CustomizationID id)
        {
            // The unlock is called only for locked items, so repeating it has no further effect.
            if (!economyModel.IsCustomizationItemUnlocked(id))
            {
                economyModel.UnlockCustomizationItem(id);
            }
        }
        
        /// <summary>
        /// Locks a customization item specified by a CustomizationID parameter.
        /// </summary>
        [PublicAPI]
        public void LockCustomizationItem(CustomizationID id)
        {
            // The lock is called only for unlocked items, so repeating it has no further effect.
            if (economyModel.IsCustomizationItemUnlocked(id))
            {
                economyModel.LockCustomizationItem(id);
            }
        }

        /// <summary>
        /// Tries to activate specified customization item.
        /// </summary>
        /// <returns>True, if customization item was successfully activated.</returns>
        [PublicAPI]
        public bool TrySetActiveCustomizationItem(CustomizationID id)
        {
            return economyModel.TrySetActiveCustomizationItem(id);
        }
        
        /// <summary>
        /// Returns whether specified customization item is unlocked.
        /// </summary>
        [PublicAPI]
        public bool IsCustomizationItemUnlocked(CustomizationID id)
        {
            return economyModel.IsCustomizationItemUnlocked(id);
        }
        
        /// <summary>
        /// Relays the internal signal to the public event. Handler exceptions are logged so they do
        /// not propagate back into the signal dispatch.
        /// </summary>
        private void ActivateCustomizationItem(CustomizationID customizationID)
        {
            try
            {
                OnCustomizationItemActivated.Dispatch(customizationID);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
