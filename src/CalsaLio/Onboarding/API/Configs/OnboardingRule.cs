/*
 * A rule type and an integer value, judged by OnboardingRulesModel.IsOnboardingRuleCompleted.
 */
using System;
using UnityEngine;

namespace CalsaLio.Onboarding.API.Configs
{
  [Serializable]
  public class OnboardingRule
  {
    [SerializeField] private OnboardingRuleType type;
    [SerializeField] private int value;

    public OnboardingRuleType Type => type;
    public int Value => value;
  }
}
