/*
 * Purchase window that the mediator shows and hides. It exposes its action and back buttons so the
 * mediator can attach listeners, and it shows the price and terms text the mediator passes in.
 */
using H.Games.Rollercoaster.Common.View;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Vip
{
    public class VipSubscriptionWindow : AnimatorView
    {
        [SerializeField]
        private Button actionButton;

        [SerializeField]
        private Button backButton;

        [SerializeField]
        private TextMeshProUGUI actionButtonLabel;

        [SerializeField]
        private TextMeshProUGUI actionButtonDescriptionLabel;

        public Button ActionButton
        {
            get { return actionButton; }
        }

        public Button BackButton
        {
            get { return backButton; }
        }

        /// <summary>
        /// Prefixes the price text; for example, "$1.99" becomes "Buy for $1.99".
        /// </summary>
        public void SetPrice(string price)
        {
            actionButtonLabel.text = "Buy for " + price;
        }

        public void SetDescription(string description)
        {
            actionButtonDescriptionLabel.text = description;
        }
    }
}
