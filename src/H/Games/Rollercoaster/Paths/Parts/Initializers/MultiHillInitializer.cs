/*
 * Merges several hills into one part by creating each entry of MultiHillData.Hills from the same
 * start point and collecting their segments into a single Part with no activators or deactivators.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers {
	public class MultiHillInitializer : BasePartInitializer<MultiHillData> {
		private readonly IPartInitializer<HillData> hillInitializer;

		public override UnityAction<MultiHillData, Part> OnCreated { get; set; }

		public MultiHillInitializer(IPartInitializer<HillData> hillInitializer) {
			this.hillInitializer = hillInitializer;
		}

		protected override Part CreateInternal(Vector3 start, MultiHillData data) {
			var segments = new List<Segments.Segment>();
			for (int i = 1; i < data.Hills.Length; i++) {
				var part = hillInitializer.Create(start, data.Hills[i]);
				segments.AddRange(part.Segments);
			}
			// The first hill is built last; its first segment goes to the front and its remaining
			// segments go to the end. Example: hills A, B, C with segments a0 a1, b0 b1, c0 c1
			// give a0 b0 b1 c0 c1 a1. An empty Hills array fails when reading Hills[0].
			var firstPart = hillInitializer.Create(start, data.Hills[0]);
			segments.Insert(0, firstPart.Segments[0]);
			for (int i = 1; i < firstPart.Segments.Length; i++) {
				segments.Add(firstPart.Segments[i]);
			}
			return new Part(segments.ToArray(), null, null);
		}
	}
}
