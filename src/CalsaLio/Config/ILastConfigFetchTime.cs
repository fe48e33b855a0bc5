/*
 * Exposes one read-only string Value; the type gives it no fixed format.
 */
namespace CalsaLio.Config
{
    public interface ILastConfigFetchTime
    {
        string Value { get; }
    }
}
