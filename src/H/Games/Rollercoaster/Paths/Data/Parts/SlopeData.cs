/*
 * One slope step: Length advances along x, Height rises along y, and Stiffness is passed on to the
 * curve built from it.
 */
namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class SlopeData
    {
        public float Length;
        public float Height;
        public float Stiffness;
    }
}
