/*
 * One onboarding entry tied to a UI element. OnboardingModel sorts entries by ascending priority
 * and gates buttons on the rule. Any entry with a non-empty notification message is treated as a
 * notification, and notification-only entries are left out of button hiding.
 */
using System;
using CalsaLio.GameplayUI.Config;
using UnityEngine;

namespace CalsaLio.Onboarding.API.Configs
{
  [Serializable]
  public class OnboardingUIRule
  {
    [SerializeField] private string id;
    [SerializeField] private GameplayUIElementType elementType;
    [SerializeField] private int priority;
    [SerializeField] private OnboardingRule rule;
    [SerializeField] private string notificationMessage;
    [SerializeField] private bool isNotificationOnlyRule;
    [SerializeField] private float notificationScreenTime = 10.0f;

    public string Id 
    { 
      get => id; 
      set => id = value; 
    }
    public GameplayUIElementType ElementType => elementType;
    public int Priority => priority;
    public OnboardingRule Rule => rule;
    public string NotificationMessage => notificationMessage;
    public float NotificationScreenTime => notificationScreenTime;
    public bool IsNotificationOnlyRule => isNotificationOnlyRule;
  }
}
