/*
 * Holds the magnet's saved progress and derives from it whether the magnet is before its trial, in
 * trial, purchased and active. The save data is loaded once in the constructor, and each mutating
 * call except DecreaseGamesCount writes it back through the framework. Purchase and banner
 * changes, and UpdateState, raise OnMagnetUpdated so views can refresh.
 */
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game {
    public class MagnetPowerUpController {

        public UnityAction OnMagnetUpdated;

        private readonly MagnetPowerUpConfig config;
        private readonly MagnetPowerUpData state;
        private readonly IFrameworkWrapper framework;
        private readonly IVipSubscriptionController subscriptionController;

        public MagnetPowerUpController(
            MagnetPowerUpConfig config, 
            IFrameworkWrapper framework, 
            IVipSubscriptionController subscriptionController) {
            this.config = config;
            this.framework = framework;
            this.subscriptionController = subscriptionController;

            state = framework.Load<MagnetPowerUpData>();
        }

        public string MagnetPurchaseId => config.PurchaseId;

        public bool IsEnabled => config.Enabled;

        /// <summary>
        /// The floor of 1 means at least one counted game passes before the trial; with
        /// GamesBeforeTrialMagnet 3, counts 0 to 2 are before the trial.
        /// </summary>
        public bool IsBeforeTrial => state.GamesCount < Mathf.Max(1, config.GamesBeforeTrialMagnet);

        /// <summary>
        /// True only on the exact count where the trial begins, which is 3 in the case above.
        /// </summary>
        public bool IsFirstTrial => state.GamesCount == Mathf.Max(1, config.GamesBeforeTrialMagnet);

        public bool IsTrial => !IsBeforeTrial && !state.TrialEnded;

        /// <summary>
        /// An active VIP subscription counts as a purchase.
        /// </summary>
        public bool IsPurchased => state.Purchased || subscriptionController.IsPurchased;

        public bool IsActive => IsTrial || IsPurchased;

        public bool CanShowPurchaseBanner => state.TrialEnded && !state.PurchaseBannerShown;

        /// <summary>
        /// With HideButtonOnTrial set and no purchase, the button stays hidden before and during
        /// the trial and shows only once TrialEnded is true.
        /// </summary>
        public bool CanShowButton => IsPurchased || !config.HideButtonOnTrial || (!IsTrial && !IsBeforeTrial);

        public void IncreaseGamesCount() {
            state.GamesCount++;

            // Uses the same Max(1) floor as the trial start. For example, before=2 and with=3 end
            // the trial once GamesCount reaches 5.
            if (state.GamesCount >= Mathf.Max(1, config.GamesBeforeTrialMagnet)+config.GamesWithTrialMagnet && config.GamesWithTrialMagnet > 0) {
                state.TrialEnded = true;
            }

            framework.Save(state);
        }

        public void DecreaseGamesCount() {
            // Not saved here; the lowered count is written with the next save.
            state.GamesCount--;
        }

        public void IncreaseCoinsCollected() {
            state.CoinsCount++;

            // Either this coin limit or the games limit in IncreaseGamesCount can end the trial,
            // whichever is reached first.
            if (state.CoinsCount >= config.CoinsWithTrialMagnet && config.CoinsWithTrialMagnet > 0) {
                state.TrialEnded = true;
            }

            framework.Save(state);
        }

        public void PurchaseMagnet() {
            state.Purchased = true;
            framework.Save(state);
            OnMagnetUpdated?.Invoke();
        }

        public void ShowPurchaseBanner() {
            state.PurchaseBannerShown = true;
            framework.Save(state);
            OnMagnetUpdated?.Invoke();
        }

        public void UpdateState() {
            OnMagnetUpdated?.Invoke();
        }

        public void RefundMagnet() {
            state.Purchased = false;
            // Saves without raising OnMagnetUpdated.
            framework.Save(state);
        }
    }
}
