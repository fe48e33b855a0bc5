/*
 * Asset listing the onboarding UI rules, whose validation only logs an error when two rules share
 * an Id.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Utils.Attributes;
using UnityEngine;

namespace CalsaLio.Onboarding.API.Configs
{
  [CreateAssetMenu(fileName = "OnboardingConfig", menuName = "CalsaLio/Onboarding/OnboardingConfig")]
  public class OnboardingConfig : CalsaLio.Config.AbstractConfig
  {
    [CalsaLio.Utils.Attributes.ArrayElementTitle("elementType")]
    [SerializeField] private List<OnboardingUIRule> rules;

    public List<OnboardingUIRule> Rules => rules;

    // Methods

    public override void ValidateConfig()
    {
      var ruleIds = new HashSet<string>();
      // HashSet.Add returns false on a repeat, so All stops at the first duplicate Id.
      var isValid = Rules.All(x => ruleIds.Add(x.Id));
      if (!isValid)
      {
        Debug.LogErrorFormat("[{0}] Duplicated Ids detected", ConfigID);
      }
    }
  }
}
