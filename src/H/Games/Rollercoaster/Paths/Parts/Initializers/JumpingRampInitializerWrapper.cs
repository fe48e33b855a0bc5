/*
 * Asset whose Init override builds the jumping-ramp initializer from a soft-currency provider plus
 * the segment initializer and corner converter read from their wrappers.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Parts/Initializers/Jumping Ramp Iinitializer", fileName = "Jumping Ramp Initializer")]
    public class JumpingRampInitializerWrapper : ScriptableObjectWrapper<JumpingRampInitializer>
    {
        [SerializeField] private SegmentInitializerWrapper segmentInitializerWrapper;
        [SerializeField] private CornerDataConverterWrapper cornerDataConverterWrapper;
        [SerializeField] private SoftCurrencyProvider softCurrencyProvider;

        protected override void Init()
        {
            // The provider is passed directly as the first argument, while the other two are
            // unwrapped through Item; the order must match the constructor's parameters.
            item = new JumpingRampInitializer(softCurrencyProvider, segmentInitializerWrapper.Item, cornerDataConverterWrapper.Item);
        }
    }
}
