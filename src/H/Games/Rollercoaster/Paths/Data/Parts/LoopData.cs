/*
 * Serializable numeric settings for a loop part: three lengths, a radius and a stiffness, along
 * with the common part settings.
 */
namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class LoopData : PartData
    {
        public float StartLength;
        public float EndLength;
        public float JoinLength;
        public float Radius;
        public float Stiffness;
    }
}
