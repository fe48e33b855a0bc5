/*
 * In its Init override it reads the Item of the segment-initializer and curve-converter wrappers
 * and passes them, in that order, to a new hill initializer stored in the inherited item field.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    /// <summary>
    /// Hill initializer built from the segment initializer and a curve converter.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Parts/Initializers/Hill Iinitializer", fileName = "Hill Initializer")]
    public class HillIinitializerWrapper : ScriptableObjectWrapper<HillInitializer>
    {
        [SerializeField] private SegmentInitializerWrapper segmentInitializerWrapper;
        [SerializeField] private CurveDataConverterWrapper curveDataConverterWrapper;
        [SerializeField] private SoftCurrencyProvider softCurrencyProvider;

        protected override void Init()
        {
            // Both wrapper fields must be assigned in the inspector, because their Item values are
            // read at this point.
            item = new HillInitializer(segmentInitializerWrapper.Item, curveDataConverterWrapper.Item);
        }
    }
}
