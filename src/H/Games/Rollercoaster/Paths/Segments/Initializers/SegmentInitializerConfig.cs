/*
 * Density is the sampling value SegmentInitializer passes to BeziersCurves.GetCurve.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Initializers
{
    [CreateAssetMenu(menuName = "Dorrania/Paths Init/Segments/Initializers/Segment Initializer Config")]
    public class SegmentInitializerConfig : ScriptableObject
    {
        public float Density;
    }
}
