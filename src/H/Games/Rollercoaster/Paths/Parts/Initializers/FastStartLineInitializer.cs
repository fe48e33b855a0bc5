/*
 * Builds the fast-start part in four steps: a chain of hidden slope segments, a left ramp with an
 * end decorator, a right ramp with a start decorator placed past a horizontal gap, and a closing
 * straight line. Each piece is converted by its matching converter and turned into a segment by
 * one shared segment initializer. The segments are wrapped in a Part, which is announced through
 * OnCreated, the same order BasePartInitializer uses.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public class FastStartLineInitializer : IPartInitializer<FastStartData>
    {
        private readonly ISegmentInitializer segmentInitializer;
        private readonly ISegmentDataConverter<CornerData> cornerDataConverter;
        private readonly ISegmentDataConverter<CurveData> slopeDataConverter;
        private readonly ISegmentDataConverter<LineData> lineDataConverter;

        public FastStartLineInitializer(ISegmentInitializer segmentInitializer,
            ISegmentDataConverter<CornerData> cornerDataConverter,
            ISegmentDataConverter<CurveData> slopeDataConverter,
            ISegmentDataConverter<LineData> lineDataConverter)
        {
            this.segmentInitializer = segmentInitializer;
            this.cornerDataConverter = cornerDataConverter;
            this.lineDataConverter = lineDataConverter;
            this.slopeDataConverter = slopeDataConverter;
        }

        public UnityAction<FastStartData, Part> OnCreated { get; set; }

        public Part Create(Vector3 start, FastStartData data)
        {
            // The fake slopes plus the left ramp, the right ramp and the end line.
            var segments = new Segments.Segment[data.FakeSlopes.Length + 3];
            var index = 0;

            // previousEnd chains only the fake slopes, each slope starting where the previous one
            // ended.
            var previousEnd = start;

            foreach (var fakeSlope in data.FakeSlopes)
            {
                // Starting at (0,0,0) with slopes of length 10 and height 2, then length 5 and
                // height -1, the ends are (10,2,0) and (15,1,0).
                var end = previousEnd + Vector3.right * fakeSlope.Length + Vector3.up * fakeSlope.Height;

                var curveData = new CurveData
                {
                    End = end,
                    StartAngle = 0,
                    EndAngle = 0,
                    Stiffness = fakeSlope.Stiffness
                };

                var segment = segmentInitializer.Init(slopeDataConverter.Convert(previousEnd, curveData));
                // The fake slopes are built and stored in the part but hidden from view.
                segment.SetVisible(false);
                segments[index++] = segment;
                previousEnd = end;
            }
            
            // The left ramp is anchored at the part's original start, not at the end of the last
            // fake slope.
            var leftRampSegment = segmentInitializer.Init(cornerDataConverter.Convert(start, data.MainRamp.LeftRamp));
            segments[index++] = leftRampSegment;
            leftRampSegment.InitEndDecorator();
            
            // Only x shifts. A left ramp ending at (8,3,0) with Distance 6 puts the right ramp's
            // start at (14,3,0).
            start = leftRampSegment.End + Vector3.right * data.MainRamp.Distance;
            
            var rightRampSegment = segmentInitializer.Init(cornerDataConverter.Convert(start, data.MainRamp.RightRamp));
            segments[index++] = rightRampSegment;
            rightRampSegment.InitStartDecorator();
            
            start = rightRampSegment.End;

            // The end line continues from the right ramp's end, and it fills the last array slot.
            var endSegment = segmentInitializer.Init(lineDataConverter.Convert(start, data.EndLine));
            segments[index] = endSegment;
            
            var part = new Part(segments, null, null);
            // Listeners are notified only after all segments exist.
            OnCreated?.Invoke(data, part);

            return part;
        }
    }
}
