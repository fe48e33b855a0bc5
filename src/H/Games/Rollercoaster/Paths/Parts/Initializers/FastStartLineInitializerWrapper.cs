/*
 * Creates the fast-start line initializer for a scene, passing the shared segment initializer and
 * the corner, curve and line data converters, each read from its wrapper, in that order.
 */
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    /// <summary>
    /// Scene wrapper, because the box activator and deactivator it holds are scene objects; the
    /// initializer no longer takes them.
    /// </summary>
    public class FastStartLineInitializerWrapper : MonoBehaviourWrapper<FastStartLineInitializer>
    {
        [SerializeField] private SegmentInitializerWrapper segmentInitializerWrapper;
        [SerializeField] private CornerDataConverterWrapper cornerDataConverterWrapper;
        [SerializeField] private CurveDataConverterWrapper curveDataConverterWrapper;
        [SerializeField] private LineDataConverterWrapper lineDataConverterWrapper;

        [SerializeField] private BoxActivator averageScoreActivator;
        [SerializeField] private BoxDeactivator averageScoreDeactivator;

        protected override FastStartLineInitializer CreateItem()
        {
            // The argument order must match the initializer's constructor; each wrapper's Item is
            // read when CreateItem runs, so every referenced wrapper must be assigned and able to
            // supply its item by then.
            return new FastStartLineInitializer(
                segmentInitializerWrapper.Item, 
                cornerDataConverterWrapper.Item, 
                curveDataConverterWrapper.Item,
                lineDataConverterWrapper.Item
            );
        }
    }
}
