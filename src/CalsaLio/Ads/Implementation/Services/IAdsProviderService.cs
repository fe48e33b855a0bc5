/*
 * Base contract for an ad provider: its id and consent setting.
 */
namespace CalsaLio.Ads.Implementation.Services
{
    public interface IAdsProviderService
    {
        string ProviderID { get; }

        void SetConsent(bool consent);
    }
}
