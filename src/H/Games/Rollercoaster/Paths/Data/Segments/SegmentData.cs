/*
 * Converter output holding a segment's border flag and its control points.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Data.Segments
{
    public class SegmentData
    {
        public bool Border;
        public Vector3[] ControlPoints;

        public SegmentData()
        {
            Border = false;
            // Starts as an empty array rather than null, so reading ControlPoints before it is
            // filled yields zero points.
            ControlPoints = new Vector3[0];
        }
    }
}
