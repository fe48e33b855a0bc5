/*
 * Animated panel for the magnet power-up offer that switches between a trial state and a paid
 * state. Button clicks are forwarded to OnActionButtonClicked and OnCancelButtonClicked, wired on
 * enable and unwired on disable. UpdateTrial sets the title, description and action text from the
 * panel config. In the paid state it fills the button text with the localized price of the
 * controller's purchase id, and it shows the decline button only outside trial mode.
 */
using H.Games.Rollercoaster.Common.View;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using CalsaLio.API;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View
{
    public class MagnetPanelView : AnimatorView
    {
        #region Public fields

        public UnityAction OnActionButtonClicked;
        public UnityAction OnCancelButtonClicked;
        #endregion //Public fields

        #region Private fields

        [SerializeField]
        private Button actionButton;
        [SerializeField]
        private Button noThanksButton;
        [SerializeField]
        private TextMeshProUGUI title;
        [SerializeField]
        private TextMeshProUGUI description;
        [SerializeField]
        private TextMeshProUGUI actionButtonText;
        [SerializeField]
        private MagnetPanelConfig panelConfig;
        [SerializeField]
        private GameContext gameContext;
        private MagnetPowerUpController magnetPowerUpController;
        private bool trialMode;
        #endregion //Private fields

        #region MonoBehaviour messages

        private void Awake()
        {
            // The controller is cached from the shared context and is read later only for its
            // purchase id.
            magnetPowerUpController = gameContext.MagnetPowerUpController;
        }

        private void OnEnable()
        {
            // Adding listeners in OnEnable and removing them in OnDisable keeps exactly one
            // listener per button across enable cycles.
            actionButton.onClick.AddListener(HandleActionClicked);
            noThanksButton.onClick.AddListener(HandleCancelClicked);
        }
        private void OnDisable()
        {
            actionButton.onClick.RemoveListener(HandleActionClicked);
            noThanksButton.onClick.RemoveListener(HandleCancelClicked);
        }
        #endregion

        #region Public API

        private void HandleActionClicked()
        {
            if (OnActionButtonClicked != null)
            {
                OnActionButtonClicked();
            }
        }

        private void HandleCancelClicked()
        {
            if (OnCancelButtonClicked != null)
            {
                OnCancelButtonClicked();
            }
        }
        public void SetActionButtonLocked(bool locked)
        {
            // Locking only disables interaction; the texts stay as they are.
            actionButton.interactable = !locked;
        }

        public void UpdateTrial(bool trial)
        {
            trialMode = trial;
            if (trialMode)
            {
                title.text = panelConfig.trialTitle;
                description.text = panelConfig.trialDescription;
                actionButtonText.text = panelConfig.trialButtonText;
            }
            else
            {
                title.text = panelConfig.trialExpiredTitle;
                description.text = panelConfig.trialExpiredDescription;
                actionButtonText.text = GetActionButtonPurchaseText();
            }

            // In trial mode the decline button is hidden, so the action button is the only choice.
            noThanksButton.gameObject.SetActive(!trialMode);
        }

        private string GetActionButtonPurchaseText()
        {
            string price = HApi.Purchases.GetLocalizedPrice(magnetPowerUpController.MagnetPurchaseId, true);
            // The price fills the {0} slot. Example: a text of Buy {0} with a price of 1.99 gives
            // Buy 1.99.
            return string.Format(panelConfig.trialExpiredButtonText, price);
        }

        /// <summary>
        /// Inspector context menu that flips the current mode, to preview both sets of texts.
        /// </summary>
        [ContextMenu("ChangeTexts")]
        public void ChangeTexts()
        {
            UpdateTrial(!trialMode);
        }

        #endregion //Public API
    }
}
