/*
 * Length, height and stiffness for a corner segment, turned into segment data by a corner
 * converter.
 */
namespace H.Games.Rollercoaster.Paths.Data.Segments
{
    [System.Serializable]
    public class CornerData
    {
        public float Length;
        public float Height;
        public float Stiffness;
    }
}
