/*
 * Holds the purchase flow and state for one power-up. Init and Update derive a StateEnum from the
 * remote-config switch, the upgrade limit and whether the player can pay with soft currency or a
 * rewarded ad. Activate charges that price and then calls Use. Subclasses supply the data, limits
 * and analytics payload through the abstract methods. Every state change goes through the State
 * setter, which raises OnStateChanged and sends the Show event the first time the power-up becomes
 * Active. Clicked and Finished analytics events bracket each purchase.
 */
using System;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using CalsaLio.API;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.PowerUps {
    public abstract class
        PowerUpController<TPowerUpData, TAnalyticsEventData> where TPowerUpData : PowerUpData where TAnalyticsEventData : PowerUpAnalyticsEventData {
        /// <summary>
        /// Disabled is the first member, so a new controller already reads Disabled, and setting
        /// Disabled again raises no event.
        /// </summary>
        public enum StateEnum {
            Disabled,
            Active,
            Locked,
            Used
        }

        public UnityAction<StateEnum> OnStateChanged;
        public UnityAction OnActivated;

        /// <summary>
        /// Latches after the first Show event, so that event is sent at most once per controller
        /// instance.
        /// </summary>
        private bool showEventSent;
        private readonly IPowerUpAnalyticsEventSender<TAnalyticsEventData> analyticsEventSender;
        private readonly IFrameworkWrapper frameworkWrapper;

        private StateEnum state;

        protected PowerUpController(IPowerUpAnalyticsEventSender<TAnalyticsEventData> analyticsEventSender,
            IFrameworkWrapper frameworkWrapper) {
            this.analyticsEventSender = analyticsEventSender;
            this.frameworkWrapper = frameworkWrapper;
        }

        public StateEnum State {
            get => state;
            // Assigning the current value does nothing: no event fires and no analytics are sent.
            private set {
                if (state != value) {
                    state = value;
                    if (state == StateEnum.Active) TrySendShowEvent();
                    OnStateChanged?.Invoke(state);
                }
            }
        }

        private void TrySendShowEvent() {
            if (!showEventSent) {
                showEventSent = true;
                SendAnalyticsEvent(EventTypeEnum.Show, GetPowerUpData());
            }
        }

        /// <summary>
        /// True only once the state is Used, which is what ends the behaviour's polling loop.
        /// </summary>
        public bool Activated => State == StateEnum.Used;

        /// <summary>
        /// The checks run in order: the remote switch first, then the upgrade limit, then the
        /// price-based state computed by Update.
        /// </summary>
        public void Init() {
            if (!IsEnabledInRemoteConfig()) {
                State = StateEnum.Disabled;
                return;
            }

            if (IsUpgradeReached()) {
                State = StateEnum.Used;
                return;
            }

            Update();
        }

        protected abstract bool IsEnabledInRemoteConfig();
        protected abstract bool IsUpgradeReached();
        protected abstract bool CanUpdate();
        protected abstract TAnalyticsEventData CreateAnalyticsEventData(TPowerUpData data);
        protected abstract TPowerUpData GetPowerUpData();

        public void Activate() {
            Activate(GetPowerUpData());
        }

        private void Activate(TPowerUpData data) {
            SendAnalyticsEvent(EventTypeEnum.Clicked, data);

            switch (data.PurchaseType) {
                case PowerUpData.PurchaseTypeEnum.SoftCurrency:
                    ActivatePowerUpForCurrency(data);
                    break;

                case PowerUpData.PurchaseTypeEnum.RewardedVideo:
                    ActivatePowerUpForRewardedVideo();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The balance is read from the framework wrapper. For example, with Amount 50 and a
        /// balance of 40, nothing is charged and the state becomes Locked.
        /// </summary>
        private void ActivatePowerUpForCurrency(TPowerUpData data) {
            if (data.Amount <= frameworkWrapper.SoftCurrency) {
                frameworkWrapper.AddSoftCurrency(-data.Amount);
                SendAnalyticsEvent(EventTypeEnum.Finished, data);
                Use();
            } else {
                State = StateEnum.Locked;
            }
        }

        /// <summary>
        /// When no ad is ready, the click does nothing beyond the Clicked event already sent, and
        /// the state is left unchanged.
        /// </summary>
        private void ActivatePowerUpForRewardedVideo() {
            if (HApi.Utils.IsCustomRewardAdReady()) {
                HApi.Utils.ShowCustomRewardAd(ProcessRewardedVideoCompleted);
            }
        }

        private void ProcessRewardedVideoCompleted(bool success) {
            if (success) {
                SendAnalyticsEvent(EventTypeEnum.Finished, GetPowerUpData());
                Use();
            } else {
                State = StateEnum.Locked;
            }
        }

        /// <summary>
        /// The state moves to Used only when the upgrade limit is reached. Otherwise it keeps its
        /// current value and OnActivated still fires.
        /// </summary>
        protected virtual void Use() {
            if (IsUpgradeReached()) State = StateEnum.Used;
            OnActivated?.Invoke();
        }

        private void SendAnalyticsEvent(EventTypeEnum eventType, TPowerUpData data) {
            analyticsEventSender.Send(eventType, CreateAnalyticsEventData(data));
        }

        /// <summary>
        /// Called from Init and periodically by the behaviour. The remote switch is rechecked on
        /// each call, so it can disable the power-up mid-session.
        /// </summary>
        public void Update() {
            if (!IsEnabledInRemoteConfig()) {
                State = StateEnum.Disabled;
                return;
            }
            UpdateState(GetPowerUpData());
        }

        private void UpdateState(TPowerUpData data) {
            switch (data.PurchaseType) {
                case PowerUpData.PurchaseTypeEnum.SoftCurrency:
                    UpdateSoftCurrencyState(data);
                    break;

                case PowerUpData.PurchaseTypeEnum.RewardedVideo:
                    UpdateRewardedVideoState(data);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Active needs both CanUpdate and enough currency as reported by HApi.Economy; failing
        /// either check gives Locked.
        /// </summary>
        protected virtual void UpdateSoftCurrencyState(TPowerUpData data) {
            int softCurrency = HApi.Economy.GetSoftCurrency();
            State = CanUpdate() && data.Amount <= softCurrency ? StateEnum.Active : StateEnum.Locked;
        }

        protected virtual void UpdateRewardedVideoState(TPowerUpData data) {
            bool adReady = HApi.Utils.IsCustomRewardAdReady();
            State = CanUpdate() && adReady ? StateEnum.Active : StateEnum.Locked;
        }
    }
}
