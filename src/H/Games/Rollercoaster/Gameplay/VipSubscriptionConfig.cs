using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay
{
    /// <summary>
    /// Values come from the asset; nothing here checks PurchaseId or PassengersBonusLevel.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Vip/Vip Subscription")]
    public class VipSubscriptionConfig : RemoteConfig
    {
        public bool IsEnabled;
        public string PurchaseId;
        public int PassengersBonusLevel;
    }
}
