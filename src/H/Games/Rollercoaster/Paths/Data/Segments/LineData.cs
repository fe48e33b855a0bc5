/*
 * A straight line described by its length; because it derives from PartData, it also carries the
 * common part settings.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;

namespace H.Games.Rollercoaster.Paths.Data.Segments
{
    [System.Serializable]
    public class LineData : PartData
    {
        public float Length;
    }
}
