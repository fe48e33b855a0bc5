/*
 * Builds a loop part: a straight run-in, four quarter curves that trace a circle, and a straight
 * run-out, all placed from one start point using offsets taken from LoopData. Every segment goes
 * through the line or curve converter and then through the segment initializer. The closing
 * quarter and the run-out are moved one unit along negative z. A pooled activator and a pooled
 * deactivator are then wired to colliders on the last and first curves, and everything is handed
 * to a Part.
 */
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers {
	public class LoopInitializer : BasePartInitializer<LoopData> {
		private readonly ISegmentInitializer segmentInitializer;
		private readonly ISegmentDataConverter<LineData> lineDataConverter;
		private readonly ISegmentDataConverter<CurveData> curveDataConverter;
		private readonly ActivatorPool activatorPool;
		private readonly DeactivatorPool deactivatorPool;

		public override UnityAction<LoopData, Part> OnCreated { get; set; }

		public LoopInitializer(ISegmentInitializer segmentInitializer, ISegmentDataConverter<LineData> lineDataConverter, ISegmentDataConverter<CurveData> curveDataConverter, ActivatorPool activatorPool, DeactivatorPool deactivatorPool) {
			this.segmentInitializer = segmentInitializer;
			this.lineDataConverter = lineDataConverter;
			this.curveDataConverter = curveDataConverter;
			this.activatorPool = activatorPool;
			this.deactivatorPool = deactivatorPool;
		}

		/// <summary>
		/// The loop is built as four quarter curves around a circle of the given radius, centred
		/// one radius above loopBottom; each curve starts where the previous one ends.
		/// </summary>
		protected override Part CreateInternal(Vector3 start, LoopData data) {
			// Key points are laid out along +x and +y from start. Example: start (0,0,0),
			// StartLength 4, JoinLength 2 and Radius 3 give loopStart (4,0), loopBottom (6,0),
			// loopTop (6,6), loopRight (9,3) and loopLeft (3,3).
			var loopStart = start + Vector3.right * data.StartLength;
			var loopBottom = loopStart + Vector3.right * data.JoinLength;
			var loopTop = loopBottom + Vector3.up * data.Radius * 2f;
			var loopRight = loopBottom + Vector3.right * data.Radius + Vector3.up * data.Radius;
			var loopLeft = loopBottom + Vector3.left * data.Radius + Vector3.up * data.Radius;
			// The exit sits one join length past loopBottom, so the track leaves the circle ahead
			// of where it entered. Example: JoinLength 2 puts entry at x+2 from loopStart and exit
			// at x+4.
			var loopExit = loopStart + Vector3.right * data.JoinLength * 2f;
			// Each quarter turns the track by 90 degrees, so the angles run 0 to 90 to 180 to 270,
			// and the fourth comes back to 0 to leave level; all four share the loop's stiffness.
			var curveData = new CurveData() {End = loopRight, StartAngle = 0, EndAngle = 90, Stiffness = data.Stiffness};
			var curveData2 = new CurveData() {End = loopTop, StartAngle = 90, EndAngle = 180, Stiffness = data.Stiffness};
			var curveData3 = new CurveData() {End = loopLeft, StartAngle = 180, EndAngle = 270, Stiffness = data.Stiffness};
			var curveData4 = new CurveData() {End = loopExit, StartAngle = 270, EndAngle = 0, Stiffness = data.Stiffness};
			// Each curve is converted from the point where the previous one ends: loopStart to
			// loopRight, loopRight to loopTop, loopTop to loopLeft, then loopLeft to loopExit.
			var curveSegment = segmentInitializer.Init(curveDataConverter.Convert(loopStart, curveData));
			var curveSegment2 = segmentInitializer.Init(curveDataConverter.Convert(loopRight, curveData2));
			var curveSegment3 = segmentInitializer.Init(curveDataConverter.Convert(loopTop, curveData3));
			var curveSegment4 = segmentInitializer.Init(curveDataConverter.Convert(loopLeft, curveData4));
			var startLineData = new LineData() {Length = data.StartLength};
			var endLineData = new LineData() {Length = data.EndLength};
			// The run-in begins at the part's start and the run-out begins at loopExit, each with
			// its own length from LoopData.
			var startLineSegment = segmentInitializer.Init(lineDataConverter.Convert(start, startLineData));
			var endLineSegment = segmentInitializer.Init(lineDataConverter.Convert(loopExit, endLineData));
			// Shifting the closing quarter and the run-out one unit toward negative z puts them at
			// a different depth from the entry side, whose x range they overlap.
			curveSegment4.transform.position += Vector3.back;
			endLineSegment.transform.position += Vector3.back;
			// The collider is initialized before it becomes the activator's target; the activator
			// sits at the right side of the circle, pulled left by its own width.
			var activableCollider = curveSegment4.GetComponent<ActivableCollider>();
			activableCollider.Init();
			var activator = activatorPool.FetchNext();
			activator.transform.position = loopRight + Vector3.left * activator.Width;
			activator.Target = activableCollider;
			// The deactivator targets the first quarter's collider and hangs one of its radii
			// below the top of the circle.
			var deactivableCollider = curveSegment.GetComponent<DeactivableCollider>();
			deactivableCollider.Init();
			var deactivator = deactivatorPool.FetchNext();
			deactivator.transform.position = loopTop + Vector3.down * deactivator.Radius;
			deactivator.Target = deactivableCollider;
			// Order matters: Part reads its Start from the first segment and its End from the
			// last.
			var segments = new[] {startLineSegment, curveSegment, curveSegment2, curveSegment3, curveSegment4, endLineSegment};
			var activators = new[] {activator};
			var deactivators = new[] {deactivator};
			return new Part(segments, activators, deactivators);
		}
	}
}
