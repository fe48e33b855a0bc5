/*
 * Logs analytics events; by default each event goes to every service (Everything, all bits set).
 */
using CalsaLio.API;

namespace CalsaLio.Analytics
{
	public interface IAnalyticsService
	{
		void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything);
		
		void LogMonetizationEvent(AnalyticsEvent e, int cents, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything);
	}
}
