using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay
{
    public interface IVipSubscriptionController
    {
        /// <summary>
        /// Delegate properties: assigning with = replaces existing listeners; use += and -=.
        /// </summary>
        UnityAction OnSubscriptionActivated { get; set; }
        UnityAction OnSubscriptionDeactivated { get; set; }

        bool IsEnabled { get; }

        /// <summary>
        /// IsEnabled and IsPurchased are separate flags; one does not imply the other.
        /// </summary>
        bool IsPurchased { get; }
        
        string PurchaseId { get; }

        VipSubscriptionControllerStateEnum State { get; }

        int PassengersBonusLevel { get; }
        
        void StartPurchase();
        
        void CompletePurchase();
        
        void ReturnPurchase();
    }

    /// <summary>
    /// Same members in the same order as VipSubscriptionButtonStateEnum; a cast by int value
    /// between them only holds while both stay in step.
    /// </summary>
    public enum VipSubscriptionControllerStateEnum
    {
        /// <summary>
        /// Disabled by gameplay.
        /// </summary>
        Disabled,
        /// <summary>
        /// Enabled by gameplay.
        /// </summary>
        Active,
        /// <summary>
        /// How many passengers you have to catch.
        /// </summary>
        Locked,
        /// <summary>
        /// Reached usage limit.
        /// </summary>
        Used
    }
}
