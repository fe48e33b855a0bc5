/*
 * Logs an analytics event whenever the onboarding notification view reports that it was shown,
 * describing which element and which trigger rule caused it. The view passes a rule id, which the
 * mediator resolves through the onboarding model. Enum names are turned into underscore form, and
 * the event is sent as menu/button/menu with the notification's screen time as its value.
 */
using CalsaLio.Onboarding.API.Configs;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Onboarding.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using TMPro;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators.Onboarding
{
    public class OnboardingNotificationAnalyticsMediator : HMediator<OnboardingNotificationView>
    {
        [Inject] IOnboardingModel onboardingModel;
        
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        public override void OnRegister()
        {
            base.OnRegister();
            // Subscribed on register and detached on remove, so a removed view never calls into
            // this mediator.
            View.OnShow += OnNotificationShow;
        }
        public override void OnRemove()
        {
            View.OnShow -= OnNotificationShow;
            base.OnRemove();
        }

        void OnNotificationShow(string notificationRuleId)
        {
            var rule = onboardingModel.GetRule(notificationRuleId);
            // An unknown id only produces a warning, and no event is sent.
            if (rule == null)
            {
                Debug.LogWarningFormat("[OnboardingNotificationAnalyticsMediator] can't find onboarding rule with Id: {0}", notificationRuleId);
                return;
            }

            string elementName = rule.ElementType.ToString().CamelCaseToUnderscores();
            string ruleName = rule.Rule.Type.ToString().CamelCaseToUnderscores();
            string eventName = AnalyticsCategory.Menu.Onboarding.NotificationEvent(elementName);
            string ruleValue = AnalyticsCategory.Menu.Onboarding.Params.RuleValue(ruleName, rule.Rule.Value);
            // The value is the screen time rounded to a whole number, e.g. 2.6 becomes 3. The
            // rule's name and value go into the onboarding_rule parameter.
            var analyticsEvent = factory.CreateEvent(eventName)
                .ST1("menu")
                .ST2("button")
                .ST3("menu")
                .Value(Mathf.RoundToInt(rule.NotificationScreenTime))
                .Parameter("onboarding_rule", ruleValue);
            analytics.LogEvent(analyticsEvent);
        }
    }
}
