/*
 * Two corner ramps plus Distance, the horizontal gap between the left ramp's end and the right
 * ramp's start.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;

namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class JumpingRampData : PartData
    {
        public float Distance;
        public CornerData LeftRamp;
        public CornerData RightRamp;
    }
}
