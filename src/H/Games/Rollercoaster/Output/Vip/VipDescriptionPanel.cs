/*
 * Fills a TextMeshPro label with the VIP terms text and the subscription's localized price. This
 * is done each time the object is enabled. The price comes from the purchases API, keyed by the
 * subscription controller's PurchaseId from the GameContext. The text is written only when that
 * product is reported as available. Otherwise the label keeps whatever text it already had.
 */
using H.Games.Rollercoaster.Context;
using CalsaLio.API;
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Vip
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class VipDescriptionPanel : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;

        /// <summary>
        /// Format template with one {0} placeholder, which OnEnable fills with the localized price.
        /// Its TextMeshPro rich-text tags are kept as they are when the string is formatted.
        /// </summary>
        private const string TEXT = "<b>VIP</b> offers a weekly subscription, you will have 3-days FREE trial period, after this period you will be charged <b>{0}</b>. After buying this subscriptions , you will unlock following features: <b>maxed acceleration, remove ads, free magnet, 10 bonus passengers before every game, 3 exclusive skins</b>. This is an Auto-renewable subscription. The payment is charged to your account after confirmation. The subscription is renewed unless you turn it off 24 hours before the period ends. Your account will be charged for renewal as well. For more intarion, check the links below.";

        private TextMeshProUGUI textField;

        private void Awake()
        {
            textField = GetComponent<TextMeshProUGUI>();
        }

        /// <summary>
        /// Runs after Awake, so textField is already set. It runs again on every enable, which
        /// picks up a price that became available after the first time the panel was shown.
        /// </summary>
        private void OnEnable()
        {
            var subscriptionController = gameContext.VipSubscriptionController;

            if (HApi.Purchases.IsProductAvailable(subscriptionController.PurchaseId))
            {
                textField.text = string.Format(TEXT, HApi.Purchases.GetLocalizedPrice(subscriptionController.PurchaseId, true));
            }
        }
    }
}
