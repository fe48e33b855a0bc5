/*
 * Logs an analytics event when a gameplay UI element becomes visible because an onboarding rule
 * enabled it. On each show the mediator asks the onboarding model for the rule most recently
 * triggered for this view's element type. It then builds an enabled-element event from the element
 * and rule names, with no value.
 */
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators.Onboarding
{
    public class OnboardingUIElementsAnalyticsMediator : HMediator<GameplayUIVisibility>
    {
        [Inject] IOnboardingModel onboardingModel;
        
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnUIElementShow;
        }
        public override void OnRemove()
        {
            View.OnShow -= OnUIElementShow;
            base.OnRemove();
        }

        void OnUIElementShow()
        {
            var rule = onboardingModel.GetRecentlyTriggeredUIElementRule(View.Type);
            // Elements shown without a recently triggered rule are skipped silently, while the
            // notification mediator warns in the same case.
            if (rule == null)
            {
                return;
            }

            string elementName = rule.ElementType.ToString().CamelCaseToUnderscores();
            string ruleName = rule.Rule.Type.ToString().CamelCaseToUnderscores();
            string eventName = AnalyticsCategory.Menu.Onboarding.EnabledElementEvent(elementName);
            string ruleValue = AnalyticsCategory.Menu.Onboarding.Params.RuleValue(ruleName, rule.Rule.Value);
            var analyticsEvent = factory.CreateEvent(eventName)
                .ST1("menu")
                .ST2("button")
                .ST3("menu")
                .Parameter("onboarding_rule", ruleValue);
            analytics.LogEvent(analyticsEvent);
        }
    }
}
