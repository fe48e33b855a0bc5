/*
 * Fans each analytics event out to a list of concrete services, built from the analytics config on
 * the first event or user-ID request: the HBI service, which also supplies the user ID, then
 * AppsFlyer, then Firebase. Each service applies the included-services flags itself. ClearData is
 * passed on only to services that implement IClearData.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Features;
using UnityEngine;

using Debug = UnityEngine.Debug;

namespace CalsaLio.Analytics.Services
{
    [JetBrains.Annotations.UsedImplicitly]
    public class MainAnalyticsService : IAnalyticsService, IAnalyticsUserID, IClearData
    {
        [Inject] private IConfigService config;
        
        private IAnalyticsUserID userIDService;

        private bool initialized;
        
        private readonly List<IAnalyticsService> services = new List<IAnalyticsService>();

        public string UserId
        {
            get
            {
                // With the analytics feature off, no services are created and the ID is empty.
                if(HFeatures.Analytics)
                {
                   TryInit();
                   // Empty when the config was missing and no HBI service exists.
                   return userIDService != null ? userIDService.UserId : string.Empty;
                }
                return string.Empty;
            }
        }

        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            TryInit();
            Debug.LogFormat("[Analytics] Sending analytics event: {0}.", e);
            foreach (var service in services)
            {
                service.LogEvent(e, includedServices);
            }
        }

        public void LogMonetizationEvent(AnalyticsEvent e, int cents, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            TryInit();
            Debug.LogFormat("[Analytics] Sending monetization analytics event: {0}.", e);
            foreach (var service in services)
            {
                service.LogMonetizationEvent(e, cents, includedServices);
            }
        }

        public void ClearData()
        {
            // Does not trigger initialization, so before the first event the list is empty and
            // nothing is cleared.
            foreach (var service in services)
            {
                (service as IClearData)?.ClearData();
            }
        }
        
        private void TryInit()
        {
            if(!initialized)
                Init();
        }
        
        private void Init()
        {
            AnalyticsConfig analyticsTokens = config.GetConfig<AnalyticsConfig>();
            // Without the config the list stays empty, so later events are only written to the
            // Unity log.
            if (analyticsTokens != null)
            {
                HBIAnalyticsService hbi = new HBIAnalyticsService(analyticsTokens.HBI);
                services.Add(hbi);
                userIDService = hbi;
                
                services.Add(new AppsFlyerAnalyticsService(analyticsTokens.AppsFlyer, config.GetConfig<AppIdentificationConfig>()));
                services.Add(new FirebaseAnalyticsService());
            }
            else
            {
                Debug.LogError("[Init] Analytics config not found.");
            }
            
            // Set even on failure, so a missing config is not retried.
            initialized = true;
        }
    }
}
