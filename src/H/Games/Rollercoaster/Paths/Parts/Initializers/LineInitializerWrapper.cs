/*
 * Asset whose Init override builds the line initializer from the segment initializer and the line
 * data converter, both taken from the Item of their wrapper assets.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Parts/Initializers/Line Iinitializer", fileName = "Line Initializer")]
    public class LineInitializerWrapper : ScriptableObjectWrapper<LineInitializer>
    {
        [SerializeField] private SegmentInitializerWrapper segmentInitializerWrapper;
        [SerializeField] private LineDataConverterWrapper lineDataConverterWrapper;

        protected override void Init()
        {
            // Reading Item here requires both wrapper fields to be assigned.
            item = new LineInitializer(segmentInitializerWrapper.Item, lineDataConverterWrapper.Item);
        }
    }
}
