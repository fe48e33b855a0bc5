/*
 * Generic base for purchasable power-ups. It keeps a state that is Disabled, Active, Locked or
 * ReachedLimit, takes payment in soft currency or through a rewarded ad, records use and sends
 * analytics. Subclasses supply the config switch, the limit rule, the offer data, persistence and
 * the analytics payload. Init chooses the first state and Update re-checks affordability. Activate
 * sends Clicked, then pays or shows an ad, and on success sends Finished and calls Use, which
 * marks the power-up used, saves and fires OnActivated.
 */
using System;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Core;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public abstract class PowerUpController<TPowerUpData, TPowerUpControllerData, TAnalyticsEventData>
        : IPowerUpController<TPowerUpControllerData>
        where TPowerUpData : PowerUpData
        where TPowerUpControllerData : PowerUpControllerData
        where TAnalyticsEventData : PowerUpAnalyticsEventData
    {
        private readonly IGameStateController gameStateController;
        private readonly IAnalyticsEventSender analyticsEventSender;
        protected readonly IFrameworkWrapper framework;

        /// <summary>
        /// Set once and never cleared, so the Show event is sent at most once per controller
        /// instance.
        /// </summary>
        private bool showEventSent;

        /// <summary>
        /// Raised only when the state really changes. All four actions are called with ?., so
        /// having no subscribers is fine.
        /// </summary>
        public UnityAction<PowerUpControllerStateEnum> OnStateChanged { get; set; }
        public UnityAction OnActivated { get; set; }
        public UnityAction OnDeactivated { get; set; }
        public UnityAction OnInitialized { get; set; }
        
        private PowerUpControllerStateEnum state;

        /// <summary>
        /// Loaded by the subclass constructor. Subclasses change and save it in place.
        /// </summary>
        protected readonly TPowerUpControllerData controllerData;
        /// <summary>
        /// Base used flag. Subclasses that override IsUsed can ignore it completely.
        /// </summary>
        protected bool isUsed;

        
        public TPowerUpControllerData ControllerData
        {
            get { return this.controllerData; }
        }
        
        public abstract bool IsEnabledInRemoteConfig();

        public virtual bool IsUsed
        {
            get { return this.isUsed; }
        }
        
        protected abstract bool IsUpgradeLimitReached();
        protected abstract bool CanUpdate();

        protected abstract void Save(TPowerUpControllerData data);

        protected abstract TAnalyticsEventData CreateAnalyticsEventData(TPowerUpData data);
        
        public abstract TPowerUpData GetPowerUpData();
        
        protected abstract string GetAnalyticsEventName();

        
        protected PowerUpController(IGameStateController gameStateController, IAnalyticsEventSender analyticsEventSender,
            IFrameworkWrapper framework, TPowerUpControllerData controllerData)
        {
            this.gameStateController = gameStateController;
            this.analyticsEventSender = analyticsEventSender;
            this.framework = framework;
            
            this.controllerData = controllerData;
        }

        public PowerUpControllerStateEnum State
        {
            get { return this.state; }
            // Does nothing when the value is unchanged, so repeated polls with the same result
            // raise no events. On entering Active, the Show event is sent before OnStateChanged.
            private set
            {
                if (this.state != value)
                {
                    this.state = value;
                    
                    if (this.state == PowerUpControllerStateEnum.Active)
                    {
                        this.TrySendShowEvent();
                    }

                    this.OnStateChanged?.Invoke(this.state);
                }
            }
        }
        
        private void TrySendShowEvent()
        {
            if (!this.showEventSent)
            {
                this.showEventSent = true;
                this.SendAnalyticsEvent(this.GetAnalyticsEventName(), EventTypeEnum.Show, this.GetPowerUpData());
            }
        }

        #region Lifecycle

        /// <summary>
        /// Disabled sets only the state and leaves isUsed as it was. At the limit, the power-up is
        /// marked used and OnActivated fires so that listeners apply the effect. Otherwise the
        /// state comes from affordability. OnInitialized fires in every case.
        /// </summary>
        public virtual void Init()
        {
            if (!this.IsEnabledInRemoteConfig())
            {
                this.State = PowerUpControllerStateEnum.Disabled;
            }
            else if (this.IsUpgradeLimitReached())
            {
                this.isUsed = true;
                
                this.State = PowerUpControllerStateEnum.ReachedLimit;
                this.OnActivated?.Invoke();
            }
            else
            {
                this.Update();
            }

            this.OnInitialized?.Invoke();
        }

        public void Activate()
        {
            // Uses the offer as it is now, so the price reflects the current level.
            this.Activate(this.GetPowerUpData());
        }

        private void Activate(TPowerUpData data)
        {
            // Clicked is sent before any payment, even when the purchase then fails. A purchase
            // type outside the enum throws.
            this.SendAnalyticsEvent(this.GetAnalyticsEventName(), EventTypeEnum.Clicked, data);
            
            switch (data.PurchaseType)
            {
                case PowerUpData.PurchaseTypeEnum.SoftCurrency:
                {
                    this.ActivatePowerUpForCurrency(data);
                    break;
                }

                case PowerUpData.PurchaseTypeEnum.RewardedVideo:
                {
                    this.ActivatePowerUpForRewardedVideo();
                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Affordability is read from the framework balance. For example, Amount 100 with 120
        /// available deducts 100, sends Finished and calls Use. With 80 available, the state
        /// becomes Locked and no Finished event is sent.
        /// </summary>
        private void ActivatePowerUpForCurrency(TPowerUpData data)
        {
            if (data.Amount <= this.framework.SoftCurrency)
            {
                this.framework.AddSoftCurrency(-data.Amount);
                this.SendAnalyticsEvent(this.GetAnalyticsEventName(), EventTypeEnum.Finished, data);
                
                this.Use();
            }
            else
            {
                this.State = PowerUpControllerStateEnum.Locked;
            }
        }

        /// <summary>
        /// If no ad is ready, nothing happens and the state is unchanged. Otherwise the result
        /// arrives later through the callback.
        /// </summary>
        private void ActivatePowerUpForRewardedVideo()
        {
            if (HApi.Utils.IsCustomRewardAdReady())
            {
                HApi.Utils.ShowCustomRewardAd(this.ProcessRewardedVideoCompleted);
            }
        }

        #endregion

        #region Deactivate

        /// <summary>
        /// Clears isUsed and fires OnDeactivated but leaves State as it is. Subclasses run their
        /// saving steps before calling this.
        /// </summary>
        public virtual void Deactivate()
        {
            this.isUsed = false;
            this.OnDeactivated?.Invoke();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// On success, Finished is sent with fresh offer data and the power-up is used. A failed ad
        /// locks the power-up.
        /// </summary>
        private void ProcessRewardedVideoCompleted(bool success)
        {
            if (success)
            {
                this.SendAnalyticsEvent(this.GetAnalyticsEventName(), EventTypeEnum.Finished, this.GetPowerUpData());
                
                this.Use();
            }
            else
            {
                this.State = PowerUpControllerStateEnum.Locked;
            }
        }

        #endregion

        /// <summary>
        /// Reaching the limit here sets ReachedLimit, which ends the mediator's polling loop.
        /// LastGameUsed records the games-played count before saving, and OnActivated fires last,
        /// after the data is saved.
        /// </summary>
        public virtual void Use()
        {
            this.isUsed = true;

            if (this.IsUpgradeLimitReached())
            {
                this.State = PowerUpControllerStateEnum.ReachedLimit;
            }
            
            this.controllerData.LastGameUsed = this.gameStateController.GamesPlayed;
            this.Save(this.controllerData);
            
            this.OnActivated?.Invoke();
        }

        #region Analytics

        /// <summary>
        /// The payload is built by the subclass from the given offer.
        /// </summary>
        private void SendAnalyticsEvent(string name, EventTypeEnum eventType, TPowerUpData data)
        {
            this.analyticsEventSender.Send(name, eventType, this.CreateAnalyticsEventData(data));
        }

        #endregion
        
        /// <summary>
        /// Does nothing while disabled, so the Disabled state set by Init stays in place.
        /// </summary>
        public void Update()
        {
            if (!this.IsEnabledInRemoteConfig())
            {
                return;
            }
            
            this.UpdateState(this.GetPowerUpData());
        }

        /// <summary>
        /// Chooses the affordability check by purchase type. An unknown type throws.
        /// </summary>
        protected virtual void UpdateState(TPowerUpData data)
        {
            switch (data.PurchaseType)
            {
                case PowerUpData.PurchaseTypeEnum.SoftCurrency:
                {
                    this.UpdateSoftCurrencyState(data);
                    break;
                }

                case PowerUpData.PurchaseTypeEnum.RewardedVideo:
                {
                    this.UpdateRewardedVideoState(data);
                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The balance is read from HApi.Economy. For example, a price of 150 against 100 coins
        /// gives Locked, and against 200 coins gives Active if CanUpdate allows it.
        /// </summary>
        private void UpdateSoftCurrencyState(TPowerUpData data)
        {
            int softCurrency = HApi.Economy.GetSoftCurrency();
            this.State = this.CanUpdate() && data.Amount <= softCurrency
                ? PowerUpControllerStateEnum.Active
                : PowerUpControllerStateEnum.Locked;
        }

        /// <summary>
        /// Active only when the subclass allows updates and a rewarded ad is ready right now.
        /// </summary>
        private void UpdateRewardedVideoState(TPowerUpData data)
        {
            bool adReady = HApi.Utils.IsCustomRewardAdReady();
            this.State = this.CanUpdate() && adReady ? PowerUpControllerStateEnum.Active : PowerUpControllerStateEnum.Locked;
        }
    }
}
