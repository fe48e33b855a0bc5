/*
 * Shows the soft-currency multiplier label and its glow while the power-up is in use. Start
 * records the glow's authored color and, if the power-up is not in use, hides the glow, makes it
 * transparent and collapses the label horizontally. Initialization replays the show or hide
 * animation from IsUsed, activation shows, and deactivation only switches the glow off, leaving
 * the label as it is.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class SoftCurrencyMultiplierDisplay : MonoBehaviour
    {
        [SerializeField] private Image glow;
        [SerializeField] private TextMeshProUGUI multiplier;
        [SerializeField] private SoftCurrencyMultiplierDisplayConfig config;
        [SerializeField] private GameContext gameContext;

        private SoftCurrencyPowerUpController softCurrencyPowerUpController;
        /// <summary>
        /// Captured in Start before any clearing, so Show can fade the glow back to its authored
        /// color.
        /// </summary>
        private Color defaultGlowColor;

        private void Awake()
        {
            softCurrencyPowerUpController = gameContext.SoftCurrencyPowerUpController;
        }

        private void Start()
        {
            bool used = softCurrencyPowerUpController.IsUsed;
            glow.gameObject.SetActive(used);
            defaultGlowColor = glow.color;
            if (!used)
            {
                glow.color = Color.clear;
                // A zero X scale squashes the label to nothing while keeping Y and Z, so Show can
                // grow it back to width 1.
                multiplier.rectTransform.localScale = new Vector3(0f, 1f, 1f);
            }
        }

        private void OnEnable()
        {
            softCurrencyPowerUpController.OnInitialized += HandlePowerUpInitialized;
            softCurrencyPowerUpController.OnActivated += HandlePowerUpActivated;
            softCurrencyPowerUpController.OnDeactivated += HandlePowerUpDeactivated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                softCurrencyPowerUpController.OnInitialized -= HandlePowerUpInitialized;
                softCurrencyPowerUpController.OnActivated -= HandlePowerUpActivated;
                softCurrencyPowerUpController.OnDeactivated -= HandlePowerUpDeactivated;
            }
        }

        private void HandlePowerUpInitialized()
        {
            bool used = softCurrencyPowerUpController.IsUsed;
            if (used)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        private void HandlePowerUpActivated()
        {
            Show();
        }

        private void HandlePowerUpDeactivated()
        {
            glow.gameObject.SetActive(false);
        }

        private void Show()
        {
            // The text is refreshed on every show so it reflects the controller's current
            // Multiplier.
            multiplier.text = string.Format(config.MultiplierFormat, softCurrencyPowerUpController.Multiplier);
            glow.gameObject.SetActive(true);
            Sequence sequence = DOTween.Sequence();
            // Join makes the fade and the scale run together over the same ShowDuration.
            sequence.Join(glow.DOColor(defaultGlowColor, config.ShowDuration));
            sequence.Join(multiplier.rectTransform.DOScaleX(1f, config.ShowDuration));
            sequence.Play();
        }

        private void Hide()
        {
            Sequence sequence = DOTween.Sequence();
            sequence.Join(glow.DOColor(Color.clear, config.ShowDuration));
            sequence.Join(multiplier.rectTransform.DOScaleX(0f, config.ShowDuration));
            // The glow object is switched off only after the fade and shrink end, so it stays
            // visible while animating.
            sequence.AppendCallback(() => { glow.gameObject.SetActive(false); });
            sequence.Play();
        }
    }
}
