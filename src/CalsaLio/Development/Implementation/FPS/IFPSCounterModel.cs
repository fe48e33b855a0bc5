/*
 * Exposes a single read-only float, FPS, as a frame-rate reading.
 */
namespace CalsaLio.Development.Implementation.FPS
{
    public interface IFPSCounterModel
    {
        float FPS { get; }
    }
}
