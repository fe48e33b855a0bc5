using H.Games.Rollercoaster.Common.Framework;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay
{
    /// <summary>
    /// The VIP subscription: enabled and priced by its remote config, bought when the store reports
    /// the subscription active at start or a purchase of it completes.
    /// </summary>
    public class VipSubscriptionController : IVipSubscriptionController
    {
        public UnityAction OnSubscriptionActivated { get; set; }
        public UnityAction OnSubscriptionDeactivated { get; set; }

        private readonly VipSubscriptionConfig config;

        public VipSubscriptionController(VipSubscriptionConfig config, IFrameworkWrapper framework)
        {
            this.config = config;
            IsPurchased = HApi.Purchases.GetSubscriptionStatus(config.PurchaseId) == SubscriptionStatus.Active;
        }

        public bool IsEnabled => config.IsEnabled;
        public bool IsPurchased { get; private set; }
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
            IsPurchased = true;
            OnSubscriptionActivated?.Invoke();
        }

        public void ReturnPurchase()
        {
            IsPurchased = false;
            OnSubscriptionDeactivated?.Invoke();
        }
    }
}
