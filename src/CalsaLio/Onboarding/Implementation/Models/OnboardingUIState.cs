/*
 * Pairs an onboarding UI rule from config with a mutable flag recording whether that rule has
 * already fired.
 */
using CalsaLio.Onboarding.API.Configs;

namespace CalsaLio.Onboarding.Implementation.Models
{
    public class OnboardingUIState
    {
        public OnboardingUIState(OnboardingUIRule configRule, bool wasStateTriggered)
        {
            ConfigRule = configRule;
            WasTriggered = wasStateTriggered;
        }
        
        public OnboardingUIRule ConfigRule { get; set; }
        public bool WasTriggered { get; set; }
    }
}
