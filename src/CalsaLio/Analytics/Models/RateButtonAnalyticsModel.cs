/*
 * Holds one flag recording whether the rate-shown event was already sent.
 */
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class RateButtonAnalyticsModel
    {
        public bool WasRateShownEventAlreadySent { get; set; }
    }
}
