/*
 * Asset whose Init override assembles the loop initializer from five shared services: the segment
 * initializer, the line and curve data converters, and the activator and deactivator pools, each
 * taken from its wrapper's Item.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    /// <summary>
    /// Loop initializer: lines and curves, plus pooled activators and deactivators.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Parts/Initializers/Loop Iinitializer", fileName = "Loop Initializer")]
    public class LoopInitializerWrapper : ScriptableObjectWrapper<LoopInitializer>
    {
        [SerializeField] private SegmentInitializerWrapper segmentInitializerWrapper;
        [SerializeField] private LineDataConverterWrapper lineDataConverterWrapper;
        [SerializeField] private CurveDataConverterWrapper curveDataConverterWrapper;

        [SerializeField] private ActivatorPoolWrapper activatorPoolWrapper;
        [SerializeField] private DeactivatorPoolWrapper deactivatorPoolWrapper;

        [SerializeField] private SoftCurrencyProvider softCurrencyProvider;

        protected override void Init()
        {
            // The five arguments go in constructor order; every referenced wrapper must be
            // assigned, because Item is read on each of them here.
            item = new LoopInitializer(
                segmentInitializerWrapper.Item, 
                lineDataConverterWrapper.Item, 
                curveDataConverterWrapper.Item,
                activatorPoolWrapper.Item,
                deactivatorPoolWrapper.Item
            );
        }
    }
}
