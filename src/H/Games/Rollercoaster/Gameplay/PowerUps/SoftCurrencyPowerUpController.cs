/*
 * Coin multiplier power-up. While it is in use, Multiplier returns the configured MultiplyValue
 * instead of 1. It counts as in use only when enabled and either bought or covered by an active
 * VIP subscription. A bought use cut short by Deactivate is carried to the next game through
 * ActivateInNextGame, which Init uses once. Because the limit equals IsUsed, one purchase puts the
 * power-up at ReachedLimit, and the base Init then fires OnActivated.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Core;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class SoftCurrencyPowerUpController : PowerUpController<SoftCurrencyPowerUpData, SoftCurrencyPowerUpControllerData, PowerUpAnalyticsEventData>
    {
        /// <summary>
        /// When disabled in config this is false even with a subscription, so the multiplier stays
        /// at 1.
        /// </summary>
        public override bool IsUsed
        {
            get { return this.IsEnabledInRemoteConfig() && (base.IsUsed || this.subscriptionController.IsPurchased); }
        }

        private readonly GameCustomConfig config;
        private readonly IVipSubscriptionController subscriptionController;


        public SoftCurrencyPowerUpController(IGameStateController gameStateController,
            IAnalyticsEventSender analyticsEventSender, IFrameworkWrapper framework, GameCustomConfig config,
            IVipSubscriptionController subscriptionController)
            : base(gameStateController, analyticsEventSender, framework, framework.Load<SoftCurrencyPowerUpControllerData>())
        {
            this.config = config;
            this.subscriptionController = subscriptionController;
        }

        public override void Init()
        {
            // The bought flag is reset on each Init and restored only from the saved carry-over
            // flag. That flag is cleared and saved so it applies just once.
            this.isUsed = false;
            
            if (this.IsEnabledInRemoteConfig() && this.controllerData.ActivateInNextGame)
            {
                this.isUsed = true;
                
                this.controllerData.ActivateInNextGame = false;
                this.Save(this.controllerData);
            }
            
            base.Init();
        }

        /// <summary>
        /// For example, with MultiplyValue 2 each collected pickup adds 2 coins instead of 1.
        /// </summary>
        public int Multiplier
        {
            get { return this.IsUsed ? this.config.SoftCurrencyPowerUp.MultiplyValue : 1; }
        }
        
        public override bool IsEnabledInRemoteConfig()
        {
            return this.config.EnableSoftCurrencyPowerUp;
        }

        /// <summary>
        /// Equal to IsUsed, so a purchase or an active subscription makes Use and Init set
        /// ReachedLimit.
        /// </summary>
        protected override bool IsUpgradeLimitReached()
        {
            return this.IsUsed;
        }

        protected override bool CanUpdate()
        {
            return true;
        }

        public override void Deactivate()
        {
            // Only a paid use is carried over. While a subscription is active, nothing is saved,
            // because IsUsed stays true anyway.
            if (this.isUsed && !this.subscriptionController.IsPurchased)
            {
                this.controllerData.ActivateInNextGame = true;
                this.Save(this.controllerData);
            }
            
            base.Deactivate();
        }

        protected override void Save(SoftCurrencyPowerUpControllerData data)
        {
            this.framework.Save(data);
        }
        
        /// <summary>
        /// Only the video flag and the price are reported; there are no level fields.
        /// </summary>
        protected override PowerUpAnalyticsEventData CreateAnalyticsEventData(SoftCurrencyPowerUpData data)
        {
            bool video = data.PurchaseType == PowerUpData.PurchaseTypeEnum.RewardedVideo;
            
            int cost = video ? 0 : data.Amount;
            
            return new PowerUpAnalyticsEventData()
            {
                video = video,
                cost = cost
            };
        }

        /// <summary>
        /// Returns the config object itself, not a copy.
        /// </summary>
        public override SoftCurrencyPowerUpData GetPowerUpData()
        {
            return this.config.SoftCurrencyPowerUp;
        }
        
        protected override string GetAnalyticsEventName()
        {
            return "coin_doubler";
        }
    }
}
