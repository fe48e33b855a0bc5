/*
 * Puts the coin multiplier into effect. Each collected soft-currency pickup adds Multiplier coins
 * through HApi.Economy. Because IsUsed depends on the VIP subscription, Init is re-run whenever
 * the subscription turns on or off. When a challenge starts, the power-up is deactivated so that a
 * bought use carries over to the next game. Extra subscriptions are added after the base ones and
 * removed after them.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Paths.Currencies;
using UnityEngine;
using HApi = CalsaLio.API.HApi;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class SoftCurrencyPowerUpControllerMediator : PowerUpControllerMediator<SoftCurrencyPowerUpController, SoftCurrencyPowerUpData,
        SoftCurrencyPowerUpControllerData, PowerUpAnalyticsEventData>
    {
        private CurrencyPool currencyPool;
        private IVipSubscriptionController vipSubscriptionController;

        /// <summary>
        /// Caches the currency pool and the VIP controller after base.Awake, before OnEnable
        /// subscribes to them.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            
            this.currencyPool = this.gameContext.CurrencyPool;
            this.vipSubscriptionController = this.gameContext.VipSubscriptionController;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            
            this.currencyPool.OnSoftCurrencyCollected += this.HandleSoftCurrencyCollected;
            
            this.vipSubscriptionController.OnSubscriptionActivated += this.HandleSubscriptionActivated;
            this.vipSubscriptionController.OnSubscriptionDeactivated += this.HandleSubscriptionDeactivated;
        }
        
        protected override void OnDisable()
        {
            base.OnDisable();

            if (this.gameContext != null)
            {
                this.currencyPool.OnSoftCurrencyCollected -= this.HandleSoftCurrencyCollected;
                this.vipSubscriptionController.OnSubscriptionActivated -= this.HandleSubscriptionActivated;
                this.vipSubscriptionController.OnSubscriptionDeactivated -= this.HandleSubscriptionDeactivated;
            }
        }
        
        /// <summary>
        /// After polling stops, a used multiplier is deactivated, which saves the carry-over flag
        /// for a bought use.
        /// </summary>
        protected override void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            base.HandleChallengeActivated(type);
            
            if (this.GetPowerUpController().IsUsed)
            {
                this.GetPowerUpController().Deactivate();
            }
        }
        
        /// <summary>
        /// The coins added come from Multiplier alone, not from the pickup object. That means 1
        /// normally and MultiplyValue while the power-up is in use.
        /// </summary>
        private void HandleSoftCurrencyCollected(SoftCurrencyController currency)
        {
            HApi.Economy.AddSoftCurrency(this.GetPowerUpController().Multiplier);
        }
        
        /// <summary>
        /// An active subscription makes IsUsed true, so Init moves the power-up to ReachedLimit and
        /// fires OnActivated.
        /// </summary>
        private void HandleSubscriptionActivated()
        {
            this.GetPowerUpController().Init();
        }

        /// <summary>
        /// Without the subscription, Init re-checks whether a bought or carried-over use remains.
        /// </summary>
        private void HandleSubscriptionDeactivated()
        {
            this.GetPowerUpController().Init();
        }

        protected override SoftCurrencyPowerUpController GetPowerUpController()
        {
            return this.gameContext.SoftCurrencyPowerUpController;
        }
    }
}
