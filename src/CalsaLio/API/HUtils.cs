using JetBrains.Annotations;
using strange.framework.api;
using CalsaLio.Ads.Implementation.Signals;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Analytics;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Windows.API;
using UnityEngine.Events;

namespace CalsaLio.API
{
    /// <summary>
    /// Facade for configs, custom reward ads, analytics, lifetime statistics and info windows. It
    /// holds no listeners, so it does not need disposing.
    /// </summary>
    public class HUtils
    { 
        private readonly IConfigService configService; 
        private readonly IFullscreenAdsModel fullscreenAdsModel;
        private readonly IAnalyticsService analyticsService;
        private readonly AnalyticsEventFactory analyticsEventFactory;
        private readonly ILifetimeStatistics lifetimeStatistics;
        
        private readonly ShowCustomAdSignal showCustomAdSignal;
        private readonly ShowInfoWindowSignal showInfoWindowSignal;

        public HUtils(IInstanceProvider instanceProvider)
        {
            configService = instanceProvider.GetInstance<IConfigService>();
            fullscreenAdsModel = instanceProvider.GetInstance<IFullscreenAdsModel>();
            analyticsService = instanceProvider.GetInstance<IAnalyticsService>();
            analyticsEventFactory = instanceProvider.GetInstance<AnalyticsEventFactory>();
            lifetimeStatistics = instanceProvider.GetInstance<ILifetimeStatistics>();
            showCustomAdSignal = instanceProvider.GetInstance<ShowCustomAdSignal>();
            showInfoWindowSignal = instanceProvider.GetInstance<ShowInfoWindowSignal>();
        }

        /// <summary>
        /// Gets config for your selected preset ID. 
        /// </summary>
        /// <typeparam name="T">Type of config to get</typeparam>
        [PublicAPI]
        public T GetConfig<T>() where T : AbstractConfig
            => configService.GetConfig<T>();

        /// <summary>
        /// Is AdPlacement.Custom reward ad is ready to show?
        /// </summary>
        [PublicAPI]
        public bool IsCustomRewardAdReady()
            => fullscreenAdsModel.IsAdReady(AdPlacement.Custom);

        /// <summary>
        /// Shows AdPlacement.Custom reward ad
        /// </summary>
        /// <param name="onComplete">True if player watched an ad, false otherwise</param>
        [PublicAPI]
        public void ShowCustomRewardAd(UnityAction<bool> onComplete)
            => showCustomAdSignal.Dispatch(onComplete);

        /// <summary>
        /// Sends analytic event with params to every service
        /// </summary>
        [PublicAPI]
        public void SendAnalyticsEvent(string name, params AnalyticsParamData[] parameters)
        {
            // Each parameter decides through TryAddToEvent whether it gets added. With no params,
            // the event is sent with no parameters.
            var analyticsEvent = analyticsEventFactory.CreateEvent(name);
            foreach (var param in parameters)
                param.TryAddToEvent(analyticsEvent);
                
            // This overload always logs to every analytics service.
            analyticsService.LogEvent(analyticsEvent, AnalyticsServiceType.Everything);
        }
        
        /// <summary>
        /// Same as SendAnalyticsEvent(), but you can set services to include
        /// </summary>
        [PublicAPI]
        public void SendAnalyticsEvent(string name, AnalyticsServiceType includedServices, params AnalyticsParamData[] parameters)
        {
            var analyticsEvent = analyticsEventFactory.CreateEvent(name);
            foreach (var param in parameters)
                param.TryAddToEvent(analyticsEvent);
                
            // Only the services in includedServices receive the event.
            analyticsService.LogEvent(analyticsEvent, includedServices);
        }

        /// <summary>
        /// Returns played games count (Lifetime statistics)
        /// </summary>
        [PublicAPI]
        public int GetGamesPlayedCount()
            => lifetimeStatistics.GamesPlayed;

        /// <summary>
        /// Shows info window with buttons
        /// </summary>
        [PublicAPI]
        public void ShowInfoWindow(string title, string description, ButtonData[] buttonsData)
        {
            showInfoWindowSignal.Dispatch(new InfoWindowData(title, description, buttonsData));
        }
    }
}
