/*
 * Builds a finish part from one line segment. The whole FinishLineData goes to the line converter
 * as plain line settings, and the single segment is wrapped in a Part before OnCreated fires.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public class FinishLineInitializer : IPartInitializer<FinishLineData>
    {
        private readonly ISegmentInitializer segmentInitializer;
        private readonly ISegmentDataConverter<CornerData> cornerDataConverter;
        private readonly ISegmentDataConverter<CurveData> slopeDataConverter;
        private readonly ISegmentDataConverter<LineData> lineDataConverter;

        public FinishLineInitializer(ISegmentInitializer segmentInitializer, 
            ISegmentDataConverter<LineData> lineDataConverter)
        {
            this.segmentInitializer = segmentInitializer;
            this.lineDataConverter = lineDataConverter;
        }

        public UnityAction<FinishLineData, Part> OnCreated { get; set; }

        public Part Create(Vector3 start, FinishLineData data)
        {
            // Converts from the given start using only the line converter, then builds the one
            // segment through the shared segment initializer.
            var segment = segmentInitializer.Init(lineDataConverter.Convert(start, data));
            var part = new Part(new[] { segment }, null, null);
            // Listeners receive the data and the finished part; with no subscribers, the
            // null-conditional call does nothing.
            OnCreated?.Invoke(data, part);

            return part;
        }
    }
}
