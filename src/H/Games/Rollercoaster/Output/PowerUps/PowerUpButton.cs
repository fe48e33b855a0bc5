/*
 * Base view for a power-up purchase button, whose subclasses supply the data and controller. Awake
 * shows or hides the button from the controller's remote-config flag. Start sets the currency icon
 * and cost from the purchase type, then styles the button from the controller's current state.
 * While enabled it listens for state changes, activation and initialization, and each of them
 * restyles through UpdateAppearance, which subclasses can extend.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public abstract class PowerUpButton<TPowerUpData, TPowerUpControllerData, TAnalyticsEventData> : MonoBehaviour where TPowerUpData : PowerUpData where TPowerUpControllerData : PowerUpControllerData where TAnalyticsEventData : PowerUpAnalyticsEventData
    {
        [SerializeField] protected Button button;
        [SerializeField] private Image background;
        [SerializeField] private Image backgroundGlow;
        [SerializeField] private Image iconGlow;
        [SerializeField] private Image currency;
        [SerializeField] private TextMeshProUGUI cost;
        [SerializeField] private PowerUpButtonConfig config;

        protected abstract TPowerUpData GetPowerUpData();
        protected abstract PowerUpController<TPowerUpData, TPowerUpControllerData, TAnalyticsEventData> GetPowerUpController();


        protected virtual void Awake()
        {
            // Subclasses are asked for their controller here, during Awake, so whatever they read
            // it from must already be assigned.
            button.gameObject.SetActive(GetPowerUpController().IsEnabledInRemoteConfig());
        }

        private void Start()
        {
            // InitAppearance runs first, and UpdateAppearance then sets currency and cost
            // visibility again from the state, so its settings are the ones left in place.
            InitAppearance(GetPowerUpData());
            UpdateAppearance(GetPowerUpController().State);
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
                    // Any purchase type other than the two handled ones stops initialization with
                    // an exception.
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        private void OnEnable()
        {
            GetPowerUpController().OnStateChanged += ProcessPowerUpControllerStateChanged;
            GetPowerUpController().OnActivated += ProcessPowerUpActivated;
            GetPowerUpController().OnInitialized += ProcessPowerUpInitialized;
        }

        private void OnDisable()
        {
            if (GetPowerUpController() != null)
            {
                GetPowerUpController().OnStateChanged -= ProcessPowerUpControllerStateChanged;
                GetPowerUpController().OnActivated -= ProcessPowerUpActivated;
                GetPowerUpController().OnInitialized -= ProcessPowerUpInitialized;
            }
        }

        private void ProcessPowerUpControllerStateChanged(PowerUpControllerStateEnum state)
        {
            UpdateAppearance(state);
        }

        /// <summary>
        /// State changes pass the new state directly, but activation and initialization carry none,
        /// so these handlers re-read the controller's State.
        /// </summary>
        private void ProcessPowerUpActivated()
        {
            UpdateAppearance(GetPowerUpController().State);
        }

        private void ProcessPowerUpInitialized()
        {
            UpdateAppearance(GetPowerUpController().State);
        }

        protected virtual void UpdateAppearance(PowerUpControllerStateEnum state)
        {
            // States not listed here, such as Disabled, leave interactability and colors as they
            // were.
            switch (state)
            {
                case PowerUpControllerStateEnum.Active:
                    button.interactable = true;
                    background.color = config.ActiveColor;
                    iconGlow.color = config.ActiveGlowColor;
                    break;
                case PowerUpControllerStateEnum.Locked:
                    button.interactable = false;
                    background.color = config.LockedColor;
                    iconGlow.color = config.LockedGlowColor;
                    break;
                case PowerUpControllerStateEnum.ReachedLimit:
                    button.interactable = false;
                    background.color = config.UsedColor;
                    iconGlow.color = config.UsedGlowColor;
                    break;
            }

            // Only ReachedLimit counts as used: it shows the background glow and hides the
            // currency icon and cost, while every other state hides the glow and shows both.
            bool isUsed = state == PowerUpControllerStateEnum.ReachedLimit;
            backgroundGlow.gameObject.SetActive(isUsed);
            currency.gameObject.SetActive(!isUsed);
            cost.gameObject.SetActive(!isUsed);
        }
    }
}
