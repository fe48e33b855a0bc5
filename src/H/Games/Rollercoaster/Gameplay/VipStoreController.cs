using CalsaLio.Economy.BlockedItems.Api;

namespace H.Games.Rollercoaster.Gameplay
{
    /// <summary>
    /// The VIP store's place in the game graph; nothing in the game reads it.
    /// </summary>
    public class VipStoreController
    {
        public VipStoreController(IVipSubscriptionController subscriptionController, PaidItemsController paidItemsController, BlockedItemsConfig blockedItemsConfig)
        {
        }
    }
}
