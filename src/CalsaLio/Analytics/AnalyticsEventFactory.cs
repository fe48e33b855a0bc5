/*
 * Builds the base event that every analytics command starts from. CreateEvent takes a snapshot of
 * the user id, session count, profile, currency balance and totals, best score, ad state, level
 * and stage as parameters. It then adds challenge and experiment group parameters when they apply.
 * Commands get the event through AnalyticsCommand.Event or inject this factory directly, then add
 * their own levels and values before logging. All values are read when the event is created, so
 * the event reflects the state at that moment.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics.Configs;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Analytics.Models;
using CalsaLio.Auth;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.Core;
using CalsaLio.Database;
using CalsaLio.Economy;
using CalsaLio.Profile;
using CalsaLio.Score.API;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;

namespace CalsaLio.Analytics
{
    [UsedImplicitly]
    public class AnalyticsEventFactory
    {
        [Inject] private IAuthService auth;
        [Inject] private ILifetimeStatistics lifestimeStats;
        [Inject] private ISessionStatistics sessionStatistics;
        [Inject] private IEconomyStatistics economyStats;
        [Inject] private IProfileModel profile;
        [Inject] private IConfigService config;
        [Inject] private IEconomyModel economy;
        [Inject] private IScoreModel score;
        [Inject] private IAdsEnabledModel adsModel;
        [Inject] private IChallengesModel challengesModel;
        [Inject] private AdsEnabledAnalyticsModel adsEnabledAnalyticsModel;

        /// <summary>
        /// Cached on the first successful lookup in GetExperimentGroupName, and left null while the
        /// config service returns null.
        /// </summary>
        private ExperimentGroupConfig experimentGroupConfig;

        public AnalyticsEventFactory() {}

        public AnalyticsEvent CreateEvent(string eventName)
        {
            AnalyticsEvent analyticsEvent = AnalyticsEvent.Create(eventName)
                .Parameter("sku", config.GetConfig<AnalyticsConfig>().HBI.Sku)
                .Parameter("id", auth.UserID)
                .Parameter("id_type", auth.GetUserIDType())
                .Parameter("sessions", lifestimeStats.SessionsCount)
                .Parameter("avatar_id", profile.Avatar)
                .Parameter("nickname", profile.Nickname)
                .Parameter("online", ConnectionMonitor.IsConnected)
                .Parameter("chips", economy.SoftCurrency)
                .Parameter("best_score", score.BestScore)
                .Parameter("taps", lifestimeStats.TapsCount)
                .Parameter("games", lifestimeStats.GamesPlayed)
                .Parameter("gifts_claimed", economyStats.RetentionBonusesClaimed)
                .Parameter("chips_added", economyStats.SoftCurrencyBalance.added)
                .Parameter("chips_spent", economyStats.SoftCurrencyBalance.spent)
                .Parameter("display_rewards", adsEnabledAnalyticsModel.RewardAdsStringForAnalytics)
                .Parameter("ads_status", adsModel.AreAdsEnabled)
                .Parameter("level", lifestimeStats.CurrentLevel)
                .Parameter("stage", sessionStatistics.CurrentStage);
            // challenge_id and challenge_n are present only while a challenge is active, so events
            // sent outside a challenge have neither key.
            if (challengesModel.IsChallengeActive)
            {
                var challengeData = challengesModel.ActiveChallenge;
                analyticsEvent
                    .Parameter("challenge_id", challengeData.ConfigData.Id)
                    .Parameter("challenge_n", challengeData.Index)
                    ;
            }

            string experimentGroupName = GetExperimentGroupName();
            // A null or empty group name leaves axgroup out entirely instead of sending an empty
            // value.
            if (!experimentGroupName.IsNullOrEmpty())
            {
                analyticsEvent.Parameter("axgroup", experimentGroupName);
            }
            return analyticsEvent;
        }

        private string GetExperimentGroupName()
        {
            // Only a non-null result is kept, so a missing config is looked up again on every
            // event.
            if (experimentGroupConfig == null)
            {
                experimentGroupConfig = config.GetConfig<ExperimentGroupConfig>();
            }

            return experimentGroupConfig == null ? string.Empty : experimentGroupConfig.ExperimentGroupName;
        }
    }
}
