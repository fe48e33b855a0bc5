/*
 * Builds a jump from two corner segments separated by a horizontal gap. The left ramp is built by
 * the start initializer and the right ramp by the end initializer, and both use the same corner
 * converter.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public class JumpingRampInitializer : BasePartInitializer<JumpingRampData>
    {
        /// <summary>
        /// Separate initializers let the left and right ramps be built by different
        /// implementations.
        /// </summary>
        private readonly ISegmentInitializer startSegmentInitializer;
        private readonly ISegmentInitializer endSegmentInitializer;
        private readonly ISegmentDataConverter<CornerData> cornerDataConverter;

        public JumpingRampInitializer(ISegmentInitializer startSegmentInitializer,
            ISegmentInitializer endSegmentInitializer,
            ISegmentDataConverter<CornerData> cornerDataConverter)
        {
            this.startSegmentInitializer = startSegmentInitializer;
            this.endSegmentInitializer = endSegmentInitializer;
            this.cornerDataConverter = cornerDataConverter;
        }

        public override UnityAction<JumpingRampData, Part> OnCreated { get; set; }

        protected override Part CreateInternal(Vector3 start, JumpingRampData data)
        {
            var segments = new Segments.Segment[2];
            var index = 0;
            
            var leftRampData = cornerDataConverter.Convert(start, data.LeftRamp);
            var leftRampSegment = startSegmentInitializer.Init(leftRampData);
            segments[index++] = leftRampSegment;
            // Decorators go on the edges that face the gap: the end of the left ramp and, below,
            // the start of the right one.
            leftRampSegment.InitEndDecorator();
            
            // Only x shifts: a left ramp ending at (12,4,0) with Distance 5 puts the right ramp's
            // start at (17,4,0).
            start = leftRampSegment.End + Vector3.right * data.Distance;
            
            var rightRampData = cornerDataConverter.Convert(start, data.RightRamp);
            var rightRampSegment = endSegmentInitializer.Init(rightRampData);
            segments[index] = rightRampSegment;
            rightRampSegment.InitStartDecorator();

            // OnCreated is raised by the base Create after this returns.
            return new Part(segments, null, null);
        }
    }
}
