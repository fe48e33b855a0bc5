/*
 * Inspector asset that holds one appearance entry for each subscription button state.
 * VipSubscriptionButton reads these entries when it switches states.
 */
using System;
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Vip
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Vip/Vip Subscription Button")]
    public class VipSubscriptionButtonConfig : BaseConfig
    {
        public VipSubscriptionButtonStateData Disabled;

        public VipSubscriptionButtonStateData Locked;

        public VipSubscriptionButtonStateData Active;

        public VipSubscriptionButtonStateData Used;
    }

    /// <summary>
    /// Active sets whether the button object is shown at all. Interactable enables the button and
    /// shows its active part. Used picks between the used and locked parts when the button is not
    /// interactable.
    /// </summary>
    [Serializable]
    public class VipSubscriptionButtonStateData
    {
        public bool Active;
        public bool Interactable;
        public bool Used;
    }
}
