/*
 * Builds the opening part as three chained segments: a start platform line, a slope curve and an
 * end platform line. Each segment is created from the End of the one before it, so the pieces join
 * without gaps. The three are returned in that order as a Part with no activators or deactivators.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers {
	public class StartingRampInitializer : IPartInitializer<StartingRampData> {
		private readonly ISegmentInitializer segmentInitializer;
		private readonly ISegmentDataConverter<LineData> lineDataConverter;
		private readonly ISegmentDataConverter<CurveData> slopeDataConverter;

		public UnityAction<StartingRampData, Part> OnCreated { get; set; }

		public StartingRampInitializer(ISegmentInitializer segmentInitializer, ISegmentDataConverter<LineData> lineDataConverter, ISegmentDataConverter<CurveData> slopeDataConverter) {
			this.segmentInitializer = segmentInitializer;
			this.lineDataConverter = lineDataConverter;
			this.slopeDataConverter = slopeDataConverter;
		}

		public Part Create(Vector3 start, StartingRampData data) {
			int segmentIndex = 0;
			var segments = new Segment[3];

			var segment = segmentInitializer.Init(lineDataConverter.Convert(start, data.StartPlatform));
			segments[segmentIndex++] = segment;
			start = segment.End;

			// The slope rises by Slope.Height over Slope.Length. Example: a platform ending at
			// (5,0) with Length 10 and Height 4 puts the slope end at (15,4).
			var end = start + Vector3.right * data.Slope.Length + Vector3.up * data.Slope.Height;
			// Start and end angles of 0 make the curve begin and end level, so it meets both flat
			// platforms.
			var curveData = new CurveData() {End = end, StartAngle = 0, EndAngle = 0, Stiffness = data.Slope.Stiffness};
			segment = segmentInitializer.Init(slopeDataConverter.Convert(start, curveData));
			segments[segmentIndex++] = segment;
			start = segment.End;

			segment = segmentInitializer.Init(lineDataConverter.Convert(start, data.EndPlatform));
			// This fills the third and last slot; the fixed array of three has no room for more.
			segments[segmentIndex] = segment;

			return new Part(segments, null, null);
		}
	}
}
