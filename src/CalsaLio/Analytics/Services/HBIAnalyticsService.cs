using CalsaLio.API;
using CalsaLio.Utils.Extensions;
using HBI;

namespace CalsaLio.Analytics.Services
{
    /// <summary>
    /// Sends events to the in-house HBI backend, which also keeps the analytics user id and clears the
    /// user's data on request.
    /// </summary>
    public class HBIAnalyticsService : IAnalyticsService, IAnalyticsUserID, IClearData
    {
        private readonly HBIClient client;

        public HBIAnalyticsService(HBIAnalyticsConfig config)
        {
            client = new HBIClient(config.Sku);
        }

        public string UserId => client.UserId;

        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            if (includedServices.EnumHasFlag(AnalyticsServiceType.HBI))
            {
                client.LogEvent(e.EventName, e.parameters);
            }
        }

        public void LogMonetizationEvent(AnalyticsEvent e, int cents, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            LogEvent(e, includedServices);
        }

        public void ClearData()
        {
            client.ClearData();
        }
    }
}
