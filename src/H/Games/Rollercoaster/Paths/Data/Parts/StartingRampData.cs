/*
 * Starting-ramp settings made of a start platform, an end platform and one slope.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;

namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class StartingRampData : PartData
    {
        public LineData StartPlatform;
        public LineData EndPlatform;
        public SlopeData Slope;
    }
}
