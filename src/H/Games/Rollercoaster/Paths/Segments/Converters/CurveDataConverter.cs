/*
 * Builds four control points between the start and the absolute end given in the data. Each inner
 * point leaves its endpoint along StartAngle, or along EndAngle reversed, at Stiffness times half
 * the start-to-end distance.
 */
using H.Games.Rollercoaster.Extensions;
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
    public class CurveDataConverter : ISegmentDataConverter<CurveData>
    {
        public SegmentData Convert(Vector3 start, CurveData data)
        {
            Vector3 end = data.End;
            float length = (end - start).magnitude;
            Vector3 mid1 = start + (Vector3)Vector2.right.GetRotated(data.StartAngle) * length * data.Stiffness * 0.5f;
            Vector3 mid2 = end + (Vector3)Vector2.left.GetRotated(data.EndAngle) * length * data.Stiffness * 0.5f;

            return new SegmentData
            {
                Border = false,
                ControlPoints = new[]{start, mid1, mid2, end}
            };
        }
    }
}
