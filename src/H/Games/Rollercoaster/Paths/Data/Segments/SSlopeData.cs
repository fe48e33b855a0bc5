/*
 * Length, height and stiffness settings, the same three fields as SlopeData.
 */
namespace H.Games.Rollercoaster.Paths.Data.Segments
{
    [System.Serializable]
    public class SSlopeData
    {
        public float Length;
        public float Height;
        public float Stiffness;
    }
}
