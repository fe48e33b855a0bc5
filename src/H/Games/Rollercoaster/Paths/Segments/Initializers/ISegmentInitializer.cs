using H.Games.Rollercoaster.Paths.Data.Segments;

namespace H.Games.Rollercoaster.Paths.Segments.Initializers
{
    /// <summary>
    /// Describes method for initializing <see cref="Segment"/>.
    /// </summary>
    public interface ISegmentInitializer
    {
        /// <summary>
        /// Initializes <see cref="Segment"/> with the given data.
        /// </summary>
        /// <param name="data">Data for initialization.</param>
        /// <returns>Returns initialized segment.</returns>
        Segment Init(SegmentData data);
    }
}
