/*
 * Handles the magnet panel's two buttons. Both hide the panel and log a click, and the action
 * button starts a store purchase unless a trial is running. The purchase result arrives
 * separately, through the purchase callback that MagnetPowerUpMediator handles.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    public class MagnetPanelMediator : MonoBehaviour {

        [SerializeField]
        private MagnetPanelView view;

        [SerializeField]
        private GameContext gameContext;

        private MagnetPowerUpController magnetPowerUpController;

        private MagnetAnalytics magnetAnalytics;

        private void Awake() {
            magnetPowerUpController = gameContext.MagnetPowerUpController;
            magnetAnalytics = gameContext.MagnetAnalytics;
        }

        private void OnEnable() {
            // With the power-up disabled, no handlers are attached, and OnDisable skips removal to
            // match.
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            view.OnActionButtonClicked += HandleActioButtonClicked;
            view.OnCancelButtonClicked += HandleCancelButtonClicked;
        }

        private void OnDisable() {
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            if (view != null) {
                view.OnActionButtonClicked -= HandleActioButtonClicked;
                view.OnCancelButtonClicked -= HandleCancelButtonClicked;
            }
        }

        private void HandleCancelButtonClicked() {
            HideViews();
            magnetAnalytics.LogNoThanksClicked(magnetPowerUpController.IsActive);
        }

        private void HandleActioButtonClicked() {
            HideViews();
            // During a trial the action only confirms the trial, so nothing is bought.
            if (magnetPowerUpController.IsTrial) {
                magnetAnalytics.LogTrialClicked(magnetPowerUpController.IsActive);
            } else {
                magnetAnalytics.LogMagnetBuyClicked(magnetPowerUpController.IsActive);
                HApi.Purchases.BuyProduct(magnetPowerUpController.MagnetPurchaseId);
            }
        }
        
        private void HideViews() {
            view.Hide();
        }
    }
}
