/*
 * Forwards analytics events to Firebase Analytics when the included-services flags contain
 * Firebase, converting each event parameter into a Firebase Parameter; the cents of a monetization
 * event are not passed on.
 */
using System;
using CalsaLio.API;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using Firebase.Analytics;

namespace CalsaLio.Analytics.Services
{
    public class FirebaseAnalyticsService : IAnalyticsService
    {
        private AnalyticsServiceType Type { get { return AnalyticsServiceType.Firebase; } }

        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            if (includedServices.EnumHasFlag(Type))
            {
                FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
            }
        }

        public void LogMonetizationEvent(AnalyticsEvent e, int cents, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            LogEvent(e, includedServices);
        }

        private static Parameter[] GetParameters(AnalyticsEvent e)
        {
            // The array has one slot per parameter and i advances for every entry, so positions
            // follow the event's parameter order.
            Parameter[] result = new Parameter[e.parameters.Count];
            int i = 0; 
            foreach (var parameter in e.parameters)
            {
                if (parameter.Value is bool)
                {
                    // Booleans are sent as their text, "True" or "False".
                    result[i] = new Parameter(parameter.Key, parameter.Value.ToString());
                }
                else if (parameter.Value is string)
                {
                    result[i] = new Parameter(parameter.Key, (string)parameter.Value);
                }
                else if (parameter.Value is int)
                {
                    // Ints are widened to long to use the integer Parameter overload.
                    result[i] = new Parameter(parameter.Key, (long)(int)parameter.Value);
                }
                else if (parameter.Value is long)
                {
                    // Longs are converted to double, which holds integers exactly only up to 2^53.
                    result[i] = new Parameter(parameter.Key, Convert.ToDouble(parameter.Value));
                }
                else if (parameter.Value is double)
                {
                    result[i] = new Parameter(parameter.Key, (double)parameter.Value);
                }
                else
                {
                    // Other types, float among them, are logged as errors instead of being
                    // converted.
                    Debug.LogErrorFormat("[FirebaseAnalytics] Incorrect type: {0}.", parameter.Value.GetType());
                }
                i++;
            }
            return result;
        }
    }
}
