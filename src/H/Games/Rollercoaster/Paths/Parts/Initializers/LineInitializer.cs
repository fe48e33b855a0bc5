/*
 * Builds a part from one straight segment, converting the line settings from the given start and
 * initializing the result with the shared segment initializer.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public class LineInitializer : IPartInitializer<LineData>
    {
        private readonly ISegmentInitializer segmentInitializer;
        private readonly ISegmentDataConverter<LineData> lineDataConverter;

        public LineInitializer(ISegmentInitializer segmentInitializer, ISegmentDataConverter<LineData> lineDataConverter)
        {
            this.segmentInitializer = segmentInitializer;
            this.lineDataConverter = lineDataConverter;
        }

        public UnityAction<LineData, Part> OnCreated { get; set; }

        public Part Create(Vector3 start, LineData data)
        {
            // The Part receives a one-element segment array and null for its other two arguments.
            return new Part(new[] { segmentInitializer.Init(lineDataConverter.Convert(start, data)) }, null, null);
        }
    }
}
