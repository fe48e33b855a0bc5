/*
 * Builds an S-shaped slope from six control points: two flat handles leaving the start and two
 * arriving flat at the end, spaced by Stiffness times the run. E.g. start (0,0), Length 10, Height
 * 4 and Stiffness 0.4 give (0,0), (2,0), (4,0), (6,4), (8,4), (10,4).
 */
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
    public class SSlopeDataConverter : ISegmentDataConverter<SSlopeData>
    {
        public SegmentData Convert(Vector3 start, SSlopeData data)
        {
            Vector3 end = CalculateEnd(start, data);
            var difference = end.x - start.x;
            return new SegmentData
            {
                Border = false,
                ControlPoints = new[]
                {
                    start,
                    start + (Vector3.right * difference * data.Stiffness * 0.5f),
                    start + (Vector3.right * difference * data.Stiffness),
                    end + (Vector3.left * difference * data.Stiffness),
                    end + (Vector3.left * difference * data.Stiffness * 0.5f),
                    end
                }
            };
        }

        private Vector3 CalculateEnd(Vector3 start, SSlopeData data)
        {
            return start + (Vector3.right * data.Length) + (Vector3.up * data.Height);
        }
    }
}
