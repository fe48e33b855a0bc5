/*
 * Connects outside events to MagnetPowerUpController. Store purchase and refund callbacks for the
 * magnet's product id set or clear the purchase, and subscription changes trigger a state refresh.
 * Collected coins advance the trial coin counter. Game state changes count games, but only for
 * players who have not bought the magnet: a failed run adds one game and entering ContinueIdle
 * subtracts one.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Paths.Currencies;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game {
    public class MagnetPowerUpMediator : MonoBehaviour {
        [SerializeField]
        private GameContext gameContext;

        private CurrencyPool currencyPool;
        private MagnetPowerUpController magnetPowerUpController;
        private GameStateController gameStateController;
        private IVipSubscriptionController vipSubscriptionController;

        private void Awake() {
            currencyPool = gameContext.CurrencyPool;
            magnetPowerUpController = gameContext.MagnetPowerUpController;
            gameStateController = gameContext.GameStateController;
            vipSubscriptionController = gameContext.VipSubscriptionController;
        }

        private void OnEnable() {
            HApi.Purchases.OnPurchaseCallback += HandlePurchaseProceeded;
            HApi.Purchases.OnRefundCustomItem += HandleRefundProceeded;
            gameStateController.OnStateChanged += HandleStateChanged;
            // Coins are counted only if the trial was running when this component was enabled; the
            // subscription then stays until disable, even if the trial ends.
            if (magnetPowerUpController.IsTrial) {
                currencyPool.OnSoftCurrencyCollected += HandleSoftCurrencyCollected;
            }
            vipSubscriptionController.OnSubscriptionActivated += HandleSubscriptionActivated;
            vipSubscriptionController.OnSubscriptionDeactivated += HandleSubscriptionDeactivated;
        }

        private void OnDisable() {
            HApi.Purchases.OnPurchaseCallback -= HandlePurchaseProceeded;
            HApi.Purchases.OnRefundCustomItem -= HandleRefundProceeded;
            if (gameContext != null) {
                gameStateController.OnStateChanged -= HandleStateChanged;
                // Removing a handler that was never added does nothing on a C# event, so the coin
                // handler can be removed unconditionally.
                currencyPool.OnSoftCurrencyCollected -= HandleSoftCurrencyCollected;
                vipSubscriptionController.OnSubscriptionActivated -= HandleSubscriptionActivated;
                vipSubscriptionController.OnSubscriptionDeactivated -= HandleSubscriptionDeactivated;
            }
        }

        private void HandlePurchaseProceeded(string id, TransactionType type) {
            // Only the magnet's product id is handled, and the transaction type is ignored.
            if (magnetPowerUpController.MagnetPurchaseId.Equals(id)) {
                magnetPowerUpController.PurchaseMagnet();
            }
        }

        private void HandleRefundProceeded(IProductInfo productInfo) {
            if (magnetPowerUpController.MagnetPurchaseId.Equals(productInfo.ProductId)) {
                magnetPowerUpController.RefundMagnet();
            }
        }

        private void HandleSoftCurrencyCollected(SoftCurrencyController currency) {
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            magnetPowerUpController.IncreaseCoinsCollected();
        }

        private void HandleSubscriptionActivated() {
            magnetPowerUpController.UpdateState();
        }

        private void HandleSubscriptionDeactivated() {
            magnetPowerUpController.UpdateState();
        }

        private void HandleStateChanged(GameStateEnum state) {
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            // Once the magnet is purchased, the game count stops changing.
            if (!magnetPowerUpController.IsPurchased) {
                switch (state) {
                    case GameStateEnum.Failed:
                        magnetPowerUpController.IncreaseGamesCount();
                        break;
                    case GameStateEnum.ContinueIdle:
                        // Subtracts one game, offsetting the count that a Failed state adds.
                        magnetPowerUpController.DecreaseGamesCount();
                        break;
                }
            }
        }
    }

}
