/*
 * Tracks a passenger level that the player raises by paying soft currency, on top of a bonus from
 * an active VIP subscription. The level can be carried into the next game through the persisted
 * NextGameLevel. Init moves a saved NextGameLevel into the live level and clears it. Deactivate
 * saves the whole level for later, and SavePassengers saves only a rounded-up fraction of it. The
 * effective Level drives IsUsed, the passenger count, the offer and the analytics values, while
 * the price is based on the bought level alone.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Core;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class PassengersPowerUpController : PowerUpController<PassengersPowerUpData,
        PassengersPowerUpControllerData, PassengersAnalyticsEventData>
    {
        private readonly GameCustomConfig config;
        private readonly PassengersPowerUpData powerUpData;
        /// <summary>
        /// Passenger levels bought or carried over, without the subscription bonus. Deactivate
        /// resets it to zero.
        /// </summary>
        private int level;
        private readonly IVipSubscriptionController subscriptionController;

        public PassengersPowerUpController(IGameStateController gameStateController,
            IAnalyticsEventSender analyticsEventSender, IFrameworkWrapper framework, GameCustomConfig config,
            IVipSubscriptionController subscriptionController)
            : base(gameStateController, analyticsEventSender, framework, framework.Load<PassengersPowerUpControllerData>())
        {
            this.config = config;
            this.subscriptionController = subscriptionController;
            // One offer object is reused and refilled in place by every GetPowerUpData call. It is
            // always priced in soft currency, so the rewarded-video branches of the base class are
            // never taken for this power-up.
            this.powerUpData = new PassengersPowerUpData
            {
                PurchaseType = PowerUpData.PurchaseTypeEnum.SoftCurrency
            };
        }

        /// <summary>
        /// Effective level, including the subscription bonus. For example, a bought level of 2 with
        /// an active subscription and a bonus of 1 gives 3.
        /// </summary>
        public int Level
        {
            get
            {
                if (this.subscriptionController.IsPurchased)
                {
                    return this.level + this.subscriptionController.PassengersBonusLevel;
                }

                return this.level;
            }
        }

        /// <summary>
        /// Overrides the base isUsed flag completely, so an active subscription bonus alone makes
        /// the power-up count as used.
        /// </summary>
        public override bool IsUsed
        {
            get { return this.Level > 0; }
        }

        /// <summary>
        /// Zero whenever human power-ups are turned off in config, whatever level has been bought.
        /// </summary>
        public int PassengersCount
        {
            get
            {
                if (!this.config.EnableHumanPowerUps)
                {
                    return 0;
                }
            
                return this.Level;
            }
        }

        /// <summary>
        /// Removing the bonus again reduces both branches to whether any bought level exists. For
        /// example, bonus 2 with nothing bought gives 2 - 2 = 0, which is false.
        /// </summary>
        public bool CanSavePassengers
        {
            get
            {
                if (this.subscriptionController.IsPurchased)
                {
                    return this.Level - this.subscriptionController.PassengersBonusLevel > 0;
                }

                return this.Level > 0;
            }
        }

        /// <summary>
        /// A carried-over level is applied only while enabled and only if it is positive. It is
        /// then zeroed and saved, so a second Init does not add it again. Otherwise the current
        /// level is left as it is.
        /// </summary>
        public override void Init()
        {
            if (this.IsEnabledInRemoteConfig() && this.controllerData.NextGameLevel > 0)
            {
                this.level = this.controllerData.NextGameLevel;
                this.controllerData.NextGameLevel = 0;
                this.Save(this.controllerData);
            }
            
            base.Init();
        }
        
        /// <summary>
        /// The limit check always returns false, so each purchase raises the level by one. base.Use
        /// then marks the power-up used, records LastGameUsed, saves and fires OnActivated.
        /// </summary>
        public override void Use()
        {
            if (!this.IsUpgradeLimitReached())
            {
                this.level++;
            }

            base.Use();
        }

        protected override void Save(PassengersPowerUpControllerData data)
        {
            this.framework.Save(data);
        }

        /// <summary>
        /// The bought level is stored as NextGameLevel before it is zeroed, so a later Init
        /// restores it. If these steps ran in the other order, zero would be saved.
        /// </summary>
        public override void Deactivate()
        {
            this.controllerData.NextGameLevel = this.level;
            this.Save(this.controllerData);
            this.level = 0;
            
            base.Deactivate();
        }

        public override bool IsEnabledInRemoteConfig()
        {
            return this.config.EnableHumanPowerUps;
        }

        /// <summary>
        /// Never at the limit, so Init always takes the Update path and the state never becomes
        /// ReachedLimit.
        /// </summary>
        protected override bool IsUpgradeLimitReached()
        {
            return false;
        }

        protected override bool CanUpdate()
        {
            return true;
        }
        
        /// <summary>
        /// The cost is reported as 0 for video purchases. The levels come from the effective Level,
        /// so they include any subscription bonus, and the new level is assumed to be one higher.
        /// </summary>
        protected override PassengersAnalyticsEventData CreateAnalyticsEventData(PassengersPowerUpData data)
        {
            bool video = data.PurchaseType == PowerUpData.PurchaseTypeEnum.RewardedVideo;
            
            int cost = video ? 0 : data.Amount;
            int passengersLevel = this.Level;
            int newPassengersLevel = passengersLevel + 1;
            
            return new PassengersAnalyticsEventData()
            {
                video = video,
                cost = cost,
                passengers_level = passengersLevel,
                new_passengers_level = newPassengersLevel
            };
        }
        
        /// <summary>
        /// The count includes the bonus, but the price uses only the bought level. For example,
        /// bought level 2, bonus 1 and price 50 give a count of 4 and an Amount of (2 + 1) * 50 =
        /// 150.
        /// </summary>
        public override PassengersPowerUpData GetPowerUpData()
        {
            int count = this.Level + 1;
            this.powerUpData.PassengersCount = count;
            this.powerUpData.Amount = (this.level + 1) * this.config.PassengerPrice;
            
            return this.powerUpData;
        }

        protected override string GetAnalyticsEventName()
        {
            return "passengers";
        }


        /// <summary>
        /// Keeps a rounded-up share of the bought level for the next game. For example, level 3
        /// with ratio 0.5 gives ceil(1.5) = 2. A ratio of 0 saves 0, which Init ignores. The live
        /// level is left unchanged, and a later Deactivate overwrites this value with the full
        /// level.
        /// </summary>
        public void SavePassengers(float ratio)
        {
            int count = Mathf.CeilToInt(this.level * ratio);
            
            this.controllerData.NextGameLevel = count;
            this.Save(this.controllerData);
        }
    }
}
