/*
 * Subscription states, with Unknown as the zero default, followed by New, Active and Expired.
 */
namespace CalsaLio.Purchases.API
{
    public enum SubscriptionStatus
    {
        Unknown,
        New,
        Active,
        Expired
    }
}
