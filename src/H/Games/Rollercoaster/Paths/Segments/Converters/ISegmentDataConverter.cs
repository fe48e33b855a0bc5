using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
    /// <summary>
    /// Converter describes method to convert some data into segment data.
    /// </summary>
    /// <typeparam name="TData">Type of incoming data.</typeparam>
    public interface ISegmentDataConverter<in TData>
    {
        /// <summary>
        /// Makes <see cref="SegmentData"/> with given data.
        /// </summary>
        /// <param name="start">Segment start.</param>
        /// <param name="data">Given data.</param>
        /// <returns>Returns <code>SegmentData</code> for the _minus_ reference point.</returns>
        SegmentData Convert(Vector3 start, TData data);
    }
}
