/*
 * Declares onboarding rules: lookup by ID, the rule most recently triggered for a UI element,
 * whether an element may show, and which notification rule applies, plus Init and Refresh.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Onboarding.API.Configs;

namespace CalsaLio.Onboarding.API.Models
{
    public interface IOnboardingModel
    {
        void Init();
        void Refresh();
        OnboardingUIRule GetRule(string ruleId);
        OnboardingUIRule GetRecentlyTriggeredUIElementRule(GameplayUIElementType elementType);
        bool CanShow(GameplayUIElementType elementType);
        OnboardingUIRule NotificationToShow(GameplayUIElementType elementType);
    }
}
