/*
 * Decides whether one onboarding rule is met by checking the live value for that rule's type
 * against its threshold. Each rule type is checked against a different injected source: lifetime
 * statistics, time spent, letter quest, retention bonus, economy or challenges-window statistics.
 * Nothing is cached, so every call reads the current values. Threshold rules pass when the stat is
 * greater than or equal to rule.Value. The two yes/no rules ignore rule.Value.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.LetterCollection.API;
using CalsaLio.Onboarding.API.Configs;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.Onboarding.Implementation.Models
{
    [UsedImplicitly]
    public class OnboardingRulesModel
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;
        [Inject] private ILetterQuestModel letterQuestModel;
        [Inject] private ITimeSpentStatistics timeSpentModel;
        [Inject] private IRetentionBonusModel retentionBonusModel;
        [Inject] private IEconomyModel economyModel;
        [Inject] private IChallengesWindowStatistics challengesWindowStatistics;


        /// <summary>
        /// Example: a GamesPlayed rule with Value 3 is met once GamesPlayed reaches 3, and it stays
        /// met as the count grows.
        /// </summary>
        public bool IsOnboardingRuleCompleted(OnboardingRule rule)
        {
            var isCompleted = false;

            // There is no default branch, so any rule type not listed here leaves isCompleted
            // false and never completes.
            switch (rule.Type)
            {
                case OnboardingRuleType.GamesPlayed:
                    isCompleted = lifetimeStatistics.GamesPlayed >= rule.Value;
                    break;
                case OnboardingRuleType.TimePassed:
                    isCompleted = timeSpentModel.GetTime() >= rule.Value;
                    break;
                case OnboardingRuleType.LettersCollected:
                    isCompleted = letterQuestModel.LettersCollectedLifetime >= rule.Value;
                    break;
                case OnboardingRuleType.CustomizationItemIsReady:
                    // The bonus must exist, and its countdown must be zero or below. A bonus with
                    // 12 seconds left fails this check. So does a missing bonus, whatever its
                    // countdown.
                    isCompleted = retentionBonusModel.GetBonusData() != null && !(retentionBonusModel.SecondsToCollect > 0);
                    break;
                case OnboardingRuleType.InterstitialAdsDisplayed:
                    isCompleted = lifetimeStatistics.InterstitialAdsDisplayedCount >= rule.Value;
                    break;
                case OnboardingRuleType.CanBuyAnyItem:
                    isCompleted = economyModel.CanBuyAnyItem();
                    break;
                case OnboardingRuleType.GamesWithoutChallenges:
                    isCompleted = challengesWindowStatistics.GamesPlayedWithoutShown >= rule.Value;
                    break;
            }

            return isCompleted;
        }
    }
}
