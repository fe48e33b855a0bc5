/*
 * Decides which gameplay UI elements are hidden, just unlocked or due a notification, based on
 * onboarding rules. Init builds one state per configured rule, sorted by ascending Priority and
 * marked triggered from the persisted rule Ids, then runs Refresh. Each Refresh finds the first
 * completed untriggered rule, triggers every completed rule of that Priority and hides the
 * elements of the other untriggered button rules; notifications are then picked the same way. The
 * UI reads CanShow, GetRecentlyTriggeredUIElementRule and NotificationToShow, and Init must run
 * before Refresh or any query because it creates the collections.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Models;
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Onboarding.API.Configs;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Onboarding.Implementation.Models
{ 
	[UsedImplicitly]
	public class OnboardingModel : IOnboardingModel
	{
		private const string BASE_KEY = "CalsaLio.Onboarding.";
		private const string TRIGGERED_STATES_KEY = "TriggredStates";
		private const string FEATURE_ACTIVATED_KEY = "FeatureActivated";

		[Inject] private IConfigService configService;
		[Inject] private ILifetimeStatistics lifetimeStatistics;
		[Inject] private UIFeatureEnabledModel uiFeatureEnabledModel;
		[Inject] private OnboardingRulesModel onboardingRulesModel;
		[Inject] private IAdsEnabledModel adsModel;

		/// <summary>
		/// Triggered rule Ids are stored comma-separated, so an Id must not contain a comma if it
		/// is to round-trip.
		/// </summary>
		private readonly StringArrayPP triggeredOnboardingStates = new StringArrayPP(BASE_KEY + TRIGGERED_STATES_KEY, ',');
		/// <summary>
		/// Set by the first Init, and until then a player with more than one session counts as
		/// existing.
		/// </summary>
		private readonly BoolPP isFeatureActivated = new BoolPP(BASE_KEY + FEATURE_ACTIVATED_KEY);
		
		private List<OnboardingUIState> onboardingStatesOrdered;
		
		private HashSet<GameplayUIElementType> elementsToHide;
		private Dictionary<GameplayUIElementType, OnboardingUIState> notificationsToShow;
		private Dictionary<GameplayUIElementType, OnboardingUIState> recentlyTriggeredButtonsStates;
		
		// Methods

		public void Init()
		{ 
			BuildStatesList();
			
			// IsOldPlayer reads the flag before it is set below, and existing players get every
			// already completed rule marked triggered, so those elements are neither hidden nor
			// announced.
			if (IsOldPlayer)
			{
				SetAllCompletedStatesTriggered();
			}
			
			isFeatureActivated.Value = true;

			elementsToHide = new HashSet<GameplayUIElementType>();
			notificationsToShow = new Dictionary<GameplayUIElementType, OnboardingUIState>();
			recentlyTriggeredButtonsStates = new Dictionary<GameplayUIElementType, OnboardingUIState>();
			
			Refresh();
			
			// A config change rebuilds the states from the persisted Ids but does not run Refresh.
			Config.OnChanged += OnOnboardingConfigChanged;
		}

		private bool IsOldPlayer => !isFeatureActivated && lifetimeStatistics.SessionsCount > 1; 

		
		// States
		
		private void BuildStatesList()
		{
			string[] triggeredStates = triggeredOnboardingStates.Value;
			var triggeredStatesSet = triggeredStates == null ? new HashSet<string>() : new HashSet<string>(triggeredStates);
			var states = new List<OnboardingUIState>();
			foreach (var rule in Config.Rules)
			{
				var wasTriggered = triggeredStatesSet.Contains(rule.Id);
				var state = new OnboardingUIState(rule, wasTriggered);
				states.Add(state);
			}

			// OrderBy is stable, so rules of equal Priority keep their config order.
			onboardingStatesOrdered = states.OrderBy(x => x.ConfigRule.Priority).ToList();
		}

		private void OnOnboardingConfigChanged(CalsaLio.Config.AbstractConfig newConfig)
		{
			BuildStatesList();
		}

		private void SetAllCompletedStatesTriggered()
		{
			foreach (var state in onboardingStatesOrdered)
			{
				if (!state.WasTriggered && IsRuleCompleted(state.ConfigRule))
				{
					SetStateTriggered(state);
				}
			}
		}

		private void SetStateTriggered(OnboardingUIState state)
		{
			triggeredOnboardingStates.AddUnique(state.ConfigRule.Id);
			state.WasTriggered = true;
		}
		
		
		private OnboardingConfig Config => configService.GetConfig<OnboardingConfig>();

		public void Refresh()
		{
			elementsToHide.Clear();
			notificationsToShow.Clear();
			recentlyTriggeredButtonsStates.Clear();

			// With every rule triggered, the sets stay empty and CanShow depends only on the
			// feature flag.
			var unTriggeredStates = onboardingStatesOrdered.FindAll(x => !x.WasTriggered);
			if (unTriggeredStates.Count == 0)
			{
				return;
			}

			var unTriggeredButtonsStates = unTriggeredStates.FindAll(x => !x.ConfigRule.IsNotificationOnlyRule);
			// A rule may land in both lists, and the notification pass then finds it already
			// triggered by the button pass.
			var unTriggeredNotificationsStates = unTriggeredStates.FindAll(x => x.ConfigRule.NotificationMessage.IsNotEmpty());
			
			// Buttons go first because the notification checks read the elementsToHide set that
			// this pass produces.
			RefreshButtons(unTriggeredButtonsStates);
			RefreshNotifications(unTriggeredNotificationsStates);
		}

		public OnboardingUIRule GetRule(string ruleId)
		{
			var res = onboardingStatesOrdered.FirstOrDefault(s => s.ConfigRule.Id == ruleId);
			return res != null ? res.ConfigRule : null;
		}
		
		public OnboardingUIRule GetRecentlyTriggeredUIElementRule(GameplayUIElementType elementType)
		{
			recentlyTriggeredButtonsStates.TryGetValue(elementType, out var res);
			return res != null ? res.ConfigRule : null;
		}

		private void RefreshButtons(List<OnboardingUIState> targetStates)
		{
			// Check, if there is a completed rule and keep only it in the list (others will be hidden)
			var completedState = targetStates.FirstOrDefault(x => IsRuleCompleted(x.ConfigRule));
			if (completedState == null)
			{
				// When nothing is completed, every untriggered button element is hidden.
				var elementTypes = targetStates.Select(x => x.ConfigRule.ElementType);
				elementsToHide = new HashSet<GameplayUIElementType>(elementTypes);
				return;
			}
			
			// Trigger states with completed rules
			var targetPriority = completedState.ConfigRule.Priority;
			foreach (var targetState in targetStates)
			{
				if (targetState.ConfigRule.Priority == targetPriority && IsRuleCompleted(targetState.ConfigRule))
				{
					SetStateTriggered(targetState);
					// Dictionary.Add throws on a repeated key, so completed rules of one priority
					// must name different element types.
					recentlyTriggeredButtonsStates.Add(targetState.ConfigRule.ElementType, targetState);
				}
				else
				{
					elementsToHide.Add(targetState.ConfigRule.ElementType);
				}
			}
		}

		private void RefreshNotifications(List<OnboardingUIState> targetStates)
		{
			var completedState = targetStates.FirstOrDefault(x => IsNotificationRuleCompleted(x.ConfigRule));
			if (completedState == null)
			{
				return;
			}

			var targetPriority = completedState.ConfigRule.Priority;
			foreach (var targetState in targetStates)
			{
				if (targetState.ConfigRule.Priority == targetPriority && IsNotificationRuleCompleted(targetState.ConfigRule))
				{
					notificationsToShow.Add(targetState.ConfigRule.ElementType, targetState);
					
					if (!targetState.WasTriggered)
					{
						SetStateTriggered(targetState);
					}
				}
			}
		}

		private bool IsRuleCompleted(OnboardingUIRule configRule)
		{
			return uiFeatureEnabledModel.IsEnabled(configRule.ElementType) && onboardingRulesModel.IsOnboardingRuleCompleted(configRule.Rule);
		}

		private bool IsNotificationRuleCompleted(OnboardingUIRule configRule)
		{
			// An element hidden by the button pass gets no notification, and the remove-ads
			// notification also needs ads enabled.
			var result = !elementsToHide.Contains(configRule.ElementType) && IsRuleCompleted(configRule);
			if (configRule.ElementType == GameplayUIElementType.RemoveAdsButton)
			{
				result &= adsModel.AreAdsEnabled;
			}
			
			return result;
		}
		
		
		// Public
		
		public bool CanShow(GameplayUIElementType elementType)
		{
			// An element is shown when its feature is enabled and the last Refresh did not hide
			// it.
			return uiFeatureEnabledModel.IsEnabled(elementType) && !elementsToHide.Contains(elementType);
		}

		public OnboardingUIRule NotificationToShow(GameplayUIElementType elementType)
		{
			OnboardingUIRule res = null;
			if (notificationsToShow.TryGetValue(elementType, out var notificationState))
			{
				res = notificationState.ConfigRule;
				// Removing the entry means each notification is returned at most once per Refresh.
				notificationsToShow.Remove(elementType);
			}
			
			return res;
		}
	}
}
