/*
 * Turns corner data into three control points: the start, an end offset by Length to the right and
 * Height up, and a middle point at the lower end's height.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Converters
{
    public class CornerDataConverter : ISegmentDataConverter<CornerData>
    {
        public SegmentData Convert(Vector3 start, CornerData data)
        {
            Vector3 end = CalculateEnd(start, data);
            Vector3 mid = CalculateMid(start, end, data);
            return new SegmentData
            {
                Border = false,
                ControlPoints = new[]{start, mid, end}
            };
        }

        private Vector3 CalculateEnd(Vector3 start, CornerData data)
        {
            return start + (Vector3.right * data.Length) + (Vector3.up * data.Height);
        }

        private Vector3 CalculateMid(Vector3 start, Vector3 end, CornerData data)
        {
            var y = Mathf.Min(start.y, end.y);
            var difference = end.x - start.x;
            // The middle x moves from the centre toward the higher end by Stiffness times half the
            // run. E.g. start (0,0), Length 10, Height 4 and Stiffness 0.5 give mid (7.5,0);
            // Height -4 gives (2.5,-4).
            if (start.y < end.y)
            {
                float x = start.x + (difference * 0.5f) + (difference * 0.5f * data.Stiffness);
                return new Vector3(x, y, start.z);
            }
            else
            {
                float x = start.x + (difference * 0.5f) - (difference * 0.5f * data.Stiffness);
                return new Vector3(x, y, start.z);
            }
        }
    }
}
