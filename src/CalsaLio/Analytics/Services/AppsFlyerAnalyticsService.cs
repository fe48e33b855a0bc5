/*
 * Forwards analytics events to the AppsFlyer SDK. The constructor sets the device identifier as
 * the customer user ID, turns on SDK debugging in debug builds and runs the setup for the current
 * platform; on platforms other than iOS and Android no app ID or key is set. Events pass through
 * only when the included-services flags contain AppsFlyer.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace CalsaLio.Analytics.Services
{
    public class AppsFlyerAnalyticsService : IAnalyticsService
    {
        private AnalyticsServiceType Type { get { return AnalyticsServiceType.AppsFlyer; } }

        public AppsFlyerAnalyticsService(AFAnalyticsConfig afAnalyticsConfig, AppIdentificationConfig appIdentificationConfig)
        {
            AppsFlyer.setCustomerUserID(SystemInfo.deviceUniqueIdentifier);
            AppsFlyer.setIsDebug(Debug.isDebugBuild);
            
            switch (ApplicationUtil.Platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    InitializeIPhonePlayer(afAnalyticsConfig, appIdentificationConfig);
                    break;
                case RuntimePlatform.Android:
                    InitializeAndroid(afAnalyticsConfig);
                    break;
            }
        }

        private void InitializeIPhonePlayer(AFAnalyticsConfig afAnalyticsConfig, AppIdentificationConfig appIdentificationConfig)
        {
            AppsFlyer.setAppID(appIdentificationConfig.IOSAppId);
            AppsFlyer.setAppsFlyerKey(afAnalyticsConfig.devKey);
            // On iOS the key is set separately and the launch is tracked explicitly, while Android
            // passes the key to init.
            AppsFlyer.trackAppLaunch();
        }
        
        private void InitializeAndroid(AFAnalyticsConfig afAnalyticsConfig)
        {
            AppsFlyer.setAppID(Application.identifier);
            AppsFlyer.init(afAnalyticsConfig.devKey);
        }
        
        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            if (includedServices.EnumHasFlag(Type))
            {
                AppsFlyer.trackRichEvent(e.EventName, GetParameters(e));
            }
        }

        public void LogMonetizationEvent(AnalyticsEvent e, int cents, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            // Cents are ignored; a monetization event is sent like any other, with revenue present
            // only if its parameters carry it.
            LogEvent(e, includedServices);
        }

        private static System.Collections.Generic.Dictionary<string, string> GetParameters(AnalyticsEvent e)
        {
            // Every value becomes a string through ToString.
            return e.parameters.ToDictionary(q => q.Key, q => q.Value.ToString());
        }
    }
}
