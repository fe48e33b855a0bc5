/*
 * Connects the passengers power-up to the shared mediator behaviour. It re-runs Init whenever the
 * VIP subscription turns on or off, and deactivates the power-up when a challenge starts so the
 * level carries over to a later game.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class PassengersPowerUpControllerMediator : PowerUpControllerMediator<PassengersPowerUpController, PassengersPowerUpData,
        PassengersPowerUpControllerData, PassengersAnalyticsEventData>
    {
        /// <summary>
        /// Taken from gameContext in Awake. OnEnable needs it, and Unity calls Awake first.
        /// </summary>
        private IVipSubscriptionController vipSubscriptionController;

        /// <summary>
        /// base.Awake runs first so that the shared references are set before this mediator reads
        /// from gameContext.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            this.vipSubscriptionController = this.gameContext.VipSubscriptionController;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            
            this.vipSubscriptionController.OnSubscriptionActivated += this.HandleSubscriptionActivated;
            this.vipSubscriptionController.OnSubscriptionDeactivated += this.HandleSubscriptionDeactivated;
        }

        /// <summary>
        /// The subscription handlers are detached only while gameContext is set. The base class
        /// handles its own subscriptions first.
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
            
            if (this.gameContext != null)
            {
                this.vipSubscriptionController.OnSubscriptionActivated -= this.HandleSubscriptionActivated;
                this.vipSubscriptionController.OnSubscriptionDeactivated -= this.HandleSubscriptionDeactivated;
            }
        }

        /// <summary>
        /// After the base call stops polling, a used power-up is deactivated, which saves its
        /// bought level as NextGameLevel. IsUsed counts the subscription bonus, so a bonus alone
        /// also triggers this.
        /// </summary>
        protected override void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            base.HandleChallengeActivated(type);
            
            if (this.gameContext.PassengersPowerUpController.IsUsed)
            {
                this.gameContext.PassengersPowerUpController.Deactivate();
            }
        }
        
        /// <summary>
        /// A subscription change alters Level and IsUsed, so Init recomputes the state and fires
        /// OnInitialized.
        /// </summary>
        private void HandleSubscriptionActivated()
        {
            this.GetPowerUpController().Init();
        }

        /// <summary>
        /// Same re-evaluation as on activation, this time with the bonus removed.
        /// </summary>
        private void HandleSubscriptionDeactivated()
        {
            this.GetPowerUpController().Init();
        }

        protected override PassengersPowerUpController GetPowerUpController()
        {
            return this.gameContext.PassengersPowerUpController;
        }
    }
}
