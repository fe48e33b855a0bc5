/*
 * Drives a power-up button's look from its controller's state. Subclasses supply the data and the
 * controller. Start sets up the price area once from the data's purchase type. While enabled, the
 * button reacts to state changes and activations by recoloring the background and icon glow and
 * toggling interactivity. Soft-currency items show their amount beside the currency sprite, and
 * rewarded-video items show only the video sprite.
 */
using System;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    /// <summary>
    /// TPowerUpData and TAnalyticsEventData must match the controller returned by
    /// GetPowerUpController, because the state enum used here is nested in that exact generic type.
    /// </summary>
    public abstract class PowerUpButton<TPowerUpData, TAnalyticsEventData> : MonoBehaviour
        where TPowerUpData : PowerUpData
        where TAnalyticsEventData : PowerUpAnalyticsEventData
    {
        [SerializeField]
        private Button button = default;
        
        [SerializeField]
        private Image background = default;
        
        [SerializeField]
        private Image backgroundGlow = default;
        
        [SerializeField]
        private Image iconGlow = default;
        
        [SerializeField]
        private Image currency = default;
        
        [SerializeField]
        private TextMeshProUGUI cost = default;

        [SerializeField]
        private PowerUpButtonConfig config = default;

        protected abstract TPowerUpData GetPowerUpData();

        protected abstract PowerUpController<TPowerUpData, TAnalyticsEventData> GetPowerUpController();

        protected PowerUpButton()
        {
        }

        private void Start()
        {
            // Appearance from the data is set only once here, so later changes to the data are not
            // reflected.
            InitAppearance(GetPowerUpData());
        }

        protected virtual void InitAppearance(TPowerUpData data)
        {
            switch (data.PurchaseType)
            {
                case PowerUpData.PurchaseTypeEnum.SoftCurrency:
                    currency.sprite = config.SoftCurrency;
                    cost.gameObject.SetActive(true);
                    // Concatenating with an empty string turns the amount into its text form.
                    cost.text = string.Empty + data.Amount;
                    break;
                case PowerUpData.PurchaseTypeEnum.RewardedVideo:
                    currency.sprite = config.RewardedVideo;
                    cost.gameObject.SetActive(false);
                    break;
                default:
                    // Any purchase type other than the two handled ones throws, so a new type
                    // needs its own case here.
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        private void OnEnable()
        {
            // The controller is fetched on every call, so GetPowerUpController must return the
            // same instance in OnEnable and OnDisable for the handlers to be removed.
            GetPowerUpController().OnStateChanged += ProcessPowerUpControllerStateChanged;
            GetPowerUpController().OnActivated += ProcessPowerUpActivated;
        }

        private void OnDisable()
        {
            if (GetPowerUpController() != null)
            {
                GetPowerUpController().OnStateChanged -= ProcessPowerUpControllerStateChanged;
                GetPowerUpController().OnActivated -= ProcessPowerUpActivated;
            }
        }

        private void ProcessPowerUpControllerStateChanged(PowerUpController<TPowerUpData, TAnalyticsEventData>.StateEnum state)
        {
            UpdateAppearance(state);
        }
        
        private void ProcessPowerUpActivated()
        {
            // An activation carries no state, so the current State is read from the controller.
            UpdateAppearance(GetPowerUpController().State);
        }

        protected virtual void UpdateAppearance(PowerUpController<TPowerUpData, TAnalyticsEventData>.StateEnum state)
        {
            switch (state)
            {
                case PowerUpController<TPowerUpData, TAnalyticsEventData>.StateEnum.Active:
                    button.interactable = true;
                    background.color = config.ActiveColor;
                    iconGlow.color = config.ActiveGlowColor;
                    break;
                case PowerUpController<TPowerUpData, TAnalyticsEventData>.StateEnum.Locked:
                    button.interactable = false;
                    background.color = config.LockedColor;
                    iconGlow.color = config.LockedGlowColor;
                    break;
                // Only Used hides the price and shows the background glow. Active and Locked leave
                // those objects as they were.
                case PowerUpController<TPowerUpData, TAnalyticsEventData>.StateEnum.Used:
                    button.interactable = false;
                    background.color = config.UsedColor;
                    iconGlow.color = config.UsedGlowColor;
                    backgroundGlow.gameObject.SetActive(true);
                    currency.gameObject.SetActive(false);
                    cost.gameObject.SetActive(false);
                    break;
                default:
                    // An unhandled state value throws rather than leaving the button unchanged.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
