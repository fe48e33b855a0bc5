/*
 * Produces a two-point straight line from start, running Length to the right at the same height,
 * never marked as a border.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
    public class LineDataConverter : ISegmentDataConverter<LineData>
    {
        public SegmentData Convert(Vector3 start, LineData data)
        {
            var controlPoints = new[]
            {
                start,
                start + (Vector3.right * data.Length)
            };

            return new SegmentData
            {
                Border = false,
                ControlPoints = controlPoints
            };
        }
    }
}
