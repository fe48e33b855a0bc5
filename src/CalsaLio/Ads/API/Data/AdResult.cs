/*
 * How a shown ad ended: finished, skipped or failed.
 */
namespace CalsaLio.Ads.API.Data
{
    public enum AdResult
    {
        Finished,
        Skipped,
        Failed
    }
}
