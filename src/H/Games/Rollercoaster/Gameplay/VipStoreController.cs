/*
 * Keeps the customization items in the blocked-items config in step with the VIP subscription.
 * Subscribe applies the current state at once and again after each activation or deactivation.
 * Unsubscribe stops these updates.
 */
using CalsaLio.API;
using CalsaLio.Economy.BlockedItems.Api;
using H.Games.Rollercoaster.Context;

namespace H.Games.Rollercoaster.Gameplay
{
    /// <summary>
    /// Unlocks the blocked store items while the VIP subscription is active and locks them again
    /// when it ends.
    /// </summary>
    public class VipStoreController : ISignalListener
    {
        private readonly IVipSubscriptionController subscriptionController;
        private readonly BlockedItemsConfig blockedItemsConfig;

        public VipStoreController(IVipSubscriptionController subscriptionController, PaidItemsController paidItemsController, BlockedItemsConfig blockedItemsConfig)
        {
            this.subscriptionController = subscriptionController;
            this.blockedItemsConfig = blockedItemsConfig;
        }

        public void Subscribe()
        {
            subscriptionController.OnSubscriptionActivated += UpdateItems;
            subscriptionController.OnSubscriptionDeactivated += UpdateItems;
            // Applied once on subscribe, so the items match a subscription state that was set
            // before any event fired.
            UpdateItems();
        }

        public void Unsubscribe()
        {
            subscriptionController.OnSubscriptionActivated -= UpdateItems;
            subscriptionController.OnSubscriptionDeactivated -= UpdateItems;
        }

        private void UpdateItems()
        {
            foreach (var id in blockedItemsConfig.Items)
            {
                // IsPurchased is read for each item rather than taken from the event, so both
                // events share one handler; an empty list changes nothing.
                if (subscriptionController.IsPurchased)
                    HApi.Economy.UnlockCustomizationItem(id);
                else
                    HApi.Economy.LockCustomizationItem(id);
            }
        }
    }
}
