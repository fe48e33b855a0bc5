/*
 * Kinds of onboarding rule condition, with Empty as zero, covering play counts, time, letters,
 * items, ads and purchases.
 */
namespace CalsaLio.Onboarding.API.Configs
{
    public enum OnboardingRuleType
    {
        Empty,
        GamesPlayed,
        TimePassed,
        LettersCollected,
        CustomizationItemIsReady,
        InterstitialAdsDisplayed,
        CanBuyAnyItem,
        GamesWithoutChallenges
    }
}
