/*
 * Holds the ordered segments of one track piece together with the activators and deactivators
 * placed for it, and answers position queries over those segments. Creating a Part switches every
 * segment's game object on. Start and End come from the first and last segments, and Translate
 * moves all segments by the same offset.
 */
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Paths.Segments;
using System.Linq;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts {
	public class Part  {
		private readonly Segment[] segments;
		private readonly CircleActivator[] circleActivators;
		private readonly Deactivator[] deactivators;

		public Part(Segment[] segments, CircleActivator[] circleActivators = null, Deactivator[] deactivators = null) {
			this.segments = segments;
			foreach (var segment in segments) {
				segment.gameObject.SetActive(true);
			}

			// Null activator or deactivator arrays become empty ones, so callers can iterate
			// without null checks.
			this.circleActivators = circleActivators ?? new CircleActivator[0];
			this.deactivators = deactivators ?? new Deactivator[0];
		}

		public Segment[] Segments => segments;
		public CircleActivator[] CircleActivators => circleActivators;
		public Deactivator[] Deactivators => deactivators;

		/// <summary>
		/// An empty segment array makes First and Last throw.
		/// </summary>
		public Vector3 Start => segments.First().Start;
		public Vector3 End => segments.Last().End;
		public Segment FirstSegment => segments.First();

		public void Translate(Vector3 translation) {
			foreach (var segment in segments) {
				segment.Translate(translation);
			}
		}

		/// <summary>
		/// A segment counts when its x span from Start.x to End.x touches the range, ends included.
		/// Among those, the lowest RealPosition.y wins, and a tie keeps the earlier segment.
		/// Example: range 5 to 10 accepts a segment spanning 8 to 12 but not one spanning 11 to 14.
		/// Returns null if none overlap.
		/// </summary>
		public Segment GetLowestSegment(FloatRange xRange) {
			Segment candidate = null;
			foreach (var segment in segments) {
				if (segment.Start.x <= xRange.Max && xRange.Min <= segment.End.x) {
					if (candidate == null || segment.RealPosition.y < candidate.RealPosition.y) {
						candidate = segment;
					}
				}
			}
			return candidate;
		}

		/// <summary>
		/// Uses the same overlap test as GetLowestSegment but picks the highest RealPosition.y.
		/// </summary>
		public Segment GetHighestSegment(FloatRange xRange) {
			Segment candidate = null;
			foreach (var segment in segments) {
				if (segment.Start.x <= xRange.Max && xRange.Min <= segment.End.x) {
					if (candidate == null || segment.RealPosition.y > candidate.RealPosition.y) {
						candidate = segment;
					}
				}
			}
			return candidate;
		}
	}
}
