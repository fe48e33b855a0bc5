/*
 * Serializable settings for the fast-start part: hidden fake slopes, a jumping-ramp pair with a
 * gap, a closing line, and two 2D offsets.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class FastStartData : PartData
    {
        public JumpingRampData MainRamp;
        public SlopeData[] FakeSlopes;
        public LineData EndLine;

        public Vector2 AvgScoreActivatorOffset;
        public Vector2 AvgScoreDeactivatorOffset;
    }
}
