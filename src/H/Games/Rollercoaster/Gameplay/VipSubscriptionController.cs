using H.Games.Rollercoaster.Common.Framework;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay
{
    /// <summary>
    /// The VIP subscription: enabled and priced by its remote config, bought while the store reports
    /// the subscription active or once a purchase of it completes.
    /// </summary>
    public class VipSubscriptionController : IVipSubscriptionController
    {
        public UnityAction OnSubscriptionActivated { get; set; }
        public UnityAction OnSubscriptionDeactivated { get; set; }

        private readonly VipSubscriptionConfig config;
        private bool? purchased;

        public VipSubscriptionController(VipSubscriptionConfig config, IFrameworkWrapper framework)
        {
            this.config = config;
        }

        public bool IsEnabled => config.IsEnabled;
        /// <summary>
        /// The store's subscription state (read live, as the store may start after this) until a
        /// purchase completes or returns here.
        /// </summary>
        public bool IsPurchased => purchased ?? HApi.Purchases.GetSubscriptionStatus(PurchaseId) == SubscriptionStatus.Active;
        public string PurchaseId => config.PurchaseId;
        public int PassengersBonusLevel => config.PassengersBonusLevel;

        public VipSubscriptionControllerStateEnum State =>
            !IsEnabled ? VipSubscriptionControllerStateEnum.Disabled
            : IsPurchased ? VipSubscriptionControllerStateEnum.Used
            : VipSubscriptionControllerStateEnum.Active;

        public void StartPurchase()
        {
            HApi.Purchases.BuyProduct(PurchaseId);
        }

        public void CompletePurchase()
        {
            purchased = true;
            OnSubscriptionActivated?.Invoke();
        }

        public void ReturnPurchase()
        {
            purchased = false;
            OnSubscriptionDeactivated?.Invoke();
        }
    }
}
