/*
 * Asset whose Init override builds the starting-ramp initializer from the segment initializer, the
 * line data converter and the SSlope data converter, each taken from its wrapper asset.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Parts/Initializers/Starting Ramp Iinitializer", fileName = "Starting Ramp Initializer")]
    public class StartingRampInitializerWrapper : ScriptableObjectWrapper<StartingRampInitializer>
    {
        [SerializeField] private SegmentInitializerWrapper segmentInitializerWrapper;
        [SerializeField] private LineDataConverterWrapper lineDataConverterWrapper;
        [SerializeField] private SSlopeDataConverterWrapper sSlopeDataConverterWrapper;

        protected override void Init()
        {
            // Arguments follow the constructor order of segment initializer, line converter and
            // SSlope converter; all three wrapper fields must be set for Item to be read.
            item = new StartingRampInitializer(segmentInitializerWrapper.Item, lineDataConverterWrapper.Item, sSlopeDataConverterWrapper.Item);
        }
    }
}
