/*
 * Builds the app's root wiring: mapBindings binds shared singletons and signals cross-context so
 * contexts of later scenes resolve the same instances, maps the bind sequence run while contexts
 * map, then the init sequence, and ties game signals to their commands. The init sequence ends by
 * loading the GameplayUI and Gameplay scenes; later, GameRestartSignal reloads Gameplay through
 * the same LoadGameplayCommand.
 */
using System.Collections;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Ads.Implementation.Signals;
using CalsaLio.Analytics.Commands;
using CalsaLio.API.Commands;
using CalsaLio.Auth;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.Commands;
using CalsaLio.Challenges.Implementation.Models;
using CalsaLio.Audio.API;
using CalsaLio.Audio.Implementation;
using CalsaLio.Config;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Development.Context;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Firebase;
using CalsaLio.Economy.ContextBinding;
using CalsaLio.Economy.PaidItems.ContextBinding;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.Economy.Proxy;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.Commands;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Loader;
using CalsaLio.Onboarding.API.Commands;
using CalsaLio.Onboarding.ContextBinding;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Purchases.Commands;
using CalsaLio.Save;
using CalsaLio.Score.API;
using CalsaLio.Score.ContextBinding;
using CalsaLio.Score.Implementation;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Commands;
using CalsaLio.Statistics.Implementation;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Core
{
	/// <summary>
	/// The root context of the Core scene, made first: it binds the models and signals the other
	/// contexts share, runs each area's bind and init commands, then loads GameplayUI and Gameplay.
	/// </summary>
	public class CoreContext : HContext
	{
		public CoreContext(MonoBehaviour view) : base(view)
		{
		}

		protected override void mapBindings()
		{
			Debug.Log("[CoreContext] mapBindings()");

			// Cross-context models and services.
			injectionBinder.Bind<IGameEndModel>().To<GameEndModel>().ToSingleton().CrossContext();
			// Statistics models are singletons, so every scene counts into the same totals;
			// ChallengesWindowMediator resets the challenges one's games counter when the window
			// is shown.
			injectionBinder.Bind<ISessionStatistics>().To<SessionStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ILifetimeStatistics>().To<LifetimeStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IGameplayStatistics>().To<GameplayStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IEconomyStatistics>().To<EconomyStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ITimeSpentStatistics>().To<TimeSpentStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IChallengesWindowStatistics>().To<ChallengesWindowStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ICustomSaveModel>().To<CustomSaveModel>().ToSingleton().CrossContext();
			// Settings and player share one settings instance, so the switches
			// InitAudioSettingsCommand loads are the ones PlaySfx and PlayMusic read for muting.
			injectionBinder.Bind<IAudioSettingsModel>().To<AudioSettingsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IAudioPlayerModel>().To<AudioPlayerModel>().ToSingleton().CrossContext();
			// Consumers get the proxy, not ConfigService; InitConfigCommand loads the local
			// configs into ConfigService and passes it to the proxy's Init.
			injectionBinder.Bind<IConfigService>().To<ConfigProxyService>().ToSingleton().CrossContext();
			// The one instance ConfigService subscribes ApplyRemote to; configs marked remote take
			// its fetched JSON.
			injectionBinder.Bind<IRemoteConfigService>().To<RemoteConfigService>().ToSingleton().CrossContext();
			injectionBinder.Bind<IFullscreenAdsProviderService>().To<MopubFullscreenAdsService>().ToSingleton().CrossContext();
			injectionBinder.Bind<IBannerAdsProviderService>().To<MopubBannerAdsService>().ToSingleton().CrossContext();
			injectionBinder.Bind<IAdsEnabledModel>().To<AdsEnabledModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IFullscreenAdsModel>().To<FullscreenAdsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IBannerAdsModel>().To<BannerAdsModel>().ToSingleton().CrossContext();
			// Bound to its own type, so it is injected by class rather than by interface.
			injectionBinder.Bind<InterstitialsDisplayModel>().ToSingleton().CrossContext();
			// A singleton across contexts, so the active challenge survives the Gameplay reload a
			// retry triggers.
			injectionBinder.Bind<IChallengesModel>().To<ChallengesModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ILetterQuestModel>().To<LetterQuestModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ILettersBonusModel>().To<LettersBonusModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
			// Takes whatever AvatarsFactory is in a loaded scene when mapping runs;
			// FindObjectOfType gives null when none exists.
			injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
			injectionBinder.Bind<ILeaderboardModel>().To<LeaderboardModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IContinueTimerModel>().To<ContinueTimerModel>().ToSingleton().CrossContext();
			// AuthService uses FirebaseAuth.DefaultInstance; its Init runs in the init sequence
			// after CreateFirebaseAppCommand and signs in anonymously when the Auth feature is on
			// and nobody is signed in.
			injectionBinder.Bind<IAuthService>().To<AuthService>().ToSingleton().CrossContext();

			// Cross-context signals, bound before any context binds commands to them.
			CrossContextSignal<GameStartSignal>();
			CrossContextSignal<GameEndSignal>();
			CrossContextSignal<GameLostSignal>();
			CrossContextSignal<GamePauseSignal>();
			CrossContextSignal<GameResumeSignal>();
			CrossContextSignal<GameContinueSignal>();
			CrossContextSignal<GameRestartSignal>();
			// ChallengeRetryButtonMediator adds a one-time listener here before dispatching
			// GameRestartSignal, to start the challenge once the new Gameplay scene is loaded.
			CrossContextSignal<GameSceneLoadedSignal>();
			CrossContextSignal<NewLevelSignal>();
			CrossContextSignal<EndLevelSignal>();
			CrossContextSignal<CurrentLevelChangeSignal>();
			CrossContextSignal<UpdateBestScoreSignal>();
			// ConfigService dispatches this after remote values are applied and after ResetConfigs
			// restores the local ones.
			CrossContextSignal<OnConfigChangeSignal>();
			CrossContextSignal<OnAdShowSignal>();
			CrossContextSignal<OnAdCompleteSignal>();
			CrossContextSignal<OnAdClickSignal>();
			CrossContextSignal<BannerClickSignal>();
			CrossContextSignal<BannerShowSignal>();
			CrossContextSignal<BannerHideSignal>();
			CrossContextSignal<ShowCustomAdSignal>();
			// ChallengesModel listens to the complete and fail signals directly once
			// InitChallengesCommand has run; they have no command binding here.
			CrossContextSignal<OnChallengeStartedSignal>();
			CrossContextSignal<ChallengeCompleteSignal>();
			// Its string payload is the fail message ShowChallengeFailPopupCommand receives by
			// injection.
			CrossContextSignal<ChallengeFailSignal>();
			CrossContextSignal<ShowChallengePausePopupSignal>();
			CrossContextSignal<OnLetterCollectedSignal>();
			CrossContextSignal<OnNextWordAvailableSignal>();
			CrossContextSignal<OnLettersBonusCollectedSignal>();
			CrossContextSignal<OnFreeLetterExecutedSignal>();
			CrossContextSignal<OnSpeedItUpExecutedSignal>();
			CrossContextSignal<OnLettersButtonClickSignal>();
			CrossContextSignal<OnLettersContainerShowSignal>();
			CrossContextSignal<OnLettersTimerShowSignal>();
			CrossContextSignal<AvatarChangedSignal>();
			CrossContextSignal<NicknameChangedSignal>();
			CrossContextSignal<OnLeaderboardChangeSignal>();
			CrossContextSignal<OnContinueStartSignal>();
			CrossContextSignal<OnContinueUpdateSignal>();
			CrossContextSignal<OnContinueCompleteSignal>();
			CrossContextSignal<ToggleTopBarVisibilitySignal>();
			CrossContextSignal<CollectCurrencyBonusSignal>();
			CrossContextSignal<RetentionBonusCollectedSignal>();

			// Bind commands, run in this order when the context maps.
			commandBinder.Bind<HMapContextBindingsSignal>()
				.To<BindScoreCommand>()
				.To<BindEconomyCommand>()
				.To<BindPaidItemsCommand>()
				.To<BindPurchasesCommand>()
				.To<BindOnboardingCommand>()
				.To<BindAnalyticsCommand>()
				.To<BindDevelopmentCommand>()
				.InSequence();

			// Init commands, run in this order once every context binding exists.
			commandBinder.Bind<HPostContextBindingsSignal>()
				// Configs first: the other inits read them.
				.To<InitConfigCommand>()
				.To<InitAudioSettingsCommand>()
				.To<InitStatisticsCommand>()
				// Economy before purchases: restored items unlock into the loaded save.
				.To<InitEconomyCommand>()
				.To<InitPurchasesCommand>()
				.To<InitAdsCommand>()
				.To<InitChallengesCommand>()
				.To<InitLetterQuestCommand>()
				.To<InitProfileCommand>()
				.To<InitLeaderboardCommand>()
				// Onboarding after the features: its rules read them.
				.To<InitOnboardingModelCommand>()
				.To<InitContinueTimerCommand>()
				.To<CreateFirebaseAppCommand>()
				.To<InitAuthCommand>()
				.To<InitAnalyticsCommand>()
				.To<OnAppStartAnalyticsEventCommand>()
				.To<AddBannerActions>()
				// Last: HApi, then the scenes.
				.To<InitHApiCommand>()
				.To<LoadGameplayUICommand>()
				.To<LoadGameplayCommand>()
				.InSequence();

			// Signal -> commands: one binding per signal (a second Bind replaces the first).
			commandBinder.Bind<GameStartSignal>()
				.To<ResetCurrentScoreCommand>()
				.To<UpdateLastGameStartTimeCommand>()
				.To<GameStartAnalyticsCommand>()
				.InSequence();
			commandBinder.Bind<GameEndSignal>()
				// The last score is recorded before the best is updated.
				.To<UpdateLastGameScoreCommand>()
				.To<UpdateBestScoreCommand>()
				.To<RefreshOnboardingStatesCommand>()
				.To<ShowInterstitialCommand>()
				// Analytics after the games count went up.
				.To<GameEndAnalyticsCommand>()
				.To<GamesCountingAnalyticsCommand>()
				.InSequence();
			// Score reset comes first, then Gameplay reloads; listeners waiting on
			// GameSceneLoadedSignal, such as a challenge retry, then act in the new run.
			commandBinder.Bind<GameRestartSignal>()
				.To<ResetCurrentScoreCommand>()
				.To<LoadGameplayCommand>()
				.InSequence();
			// Lets the best score be updated outside a game end, with the same command the
			// GameEndSignal sequence runs.
			commandBinder.Bind<UpdateBestScoreSignal>()
				.To<UpdateBestScoreCommand>()
				.InSequence();
			commandBinder.Bind<ShowCustomAdSignal>().To<ShowCustomAdCommand>();
			// Each of these signals runs one analytics command; the shared cross-context instance
			// lets any scene dispatch them.
			commandBinder.Bind<GameLostSignal>().To<GameLostAnalyticsCommand>();
			commandBinder.Bind<GamePauseSignal>().To<GamePauseAnalyticsCommand>();
			commandBinder.Bind<GameResumeSignal>().To<GameResumeAnalyticsCommand>();
			commandBinder.Bind<EndLevelSignal>().To<EndLevelAnalyticsCommand>();
			commandBinder.Bind<OnAdShowSignal>().To<AdShowAnalyticsCommand>();
			commandBinder.Bind<OnAdCompleteSignal>().To<AdCompleteAnalyticsCommand>();
			commandBinder.Bind<BannerShowSignal>().To<BannerAdShowAnalyticsCommand>();
			commandBinder.Bind<OnAdClickSignal>().To<AdClickAnalyticsCommand>();
			commandBinder.Bind<BannerClickSignal>().To<BannerAdClickAnalyticsCommand>();
			commandBinder.Bind<AvatarChangedSignal>().To<AvatarChangedAnalyticsCommand>();
			commandBinder.Bind<NicknameChangedSignal>().To<NicknameChangedAnalyticsCommand>();
			commandBinder.Bind<CollectCurrencyBonusSignal>().To<CurrencyBonusCollectedAnalyticsCommand>();
			commandBinder.Bind<RetentionBonusCollectedSignal>().To<RetentionBonusCollectedAnalyticsCommand>();
		}

		/// <summary>
		/// One instance of the signal shared by every context.
		/// </summary>
		private void CrossContextSignal<T>()
		{
			// Binding without To maps the type to itself, so the signal class is created once and
			// shared.
			injectionBinder.Bind<T>().ToSingleton().CrossContext();
		}

		/// <summary>
		/// The init commands run a frame later: WindowContextView, in this scene too, maps at its own
		/// Start after this one (its bind commands need this context's signals), and the init commands
		/// need its window bindings.
		/// </summary>
		protected override void launch()
		{
			// Returns at once; the coroutine holds back base.launch.
			CoroutineManager.StartCoroutine(LaunchNextFrame());
		}

		private IEnumerator LaunchNextFrame()
		{
			// yield return null resumes on the next frame's update.
			yield return null;
			base.launch();
		}
	}
}
