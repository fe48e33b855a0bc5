/*
 * Builds a ready segment from control points. It fetches from the border pool or the regular pool
 * according to the data's Border flag. It then samples the curve with BeziersCurves at the
 * configured Density, and passes the same samples to LinePointsProvider for the renderers and to
 * EdgePointsProvider for the collider.
 */
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Points;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments.Initializers
{

    public class SegmentInitializer : ISegmentInitializer
    {
        private readonly SegmentInitializerConfig config;
        private readonly SegmentPool segmentPool;
        private readonly SegmentPool borderPool;
        private readonly EdgePointsProvider edgePointsProvider;
        private readonly LinePointsProvider linePointsProvider;

        public SegmentInitializer(SegmentInitializerConfig config,
                                  EdgePointsProvider edgePointsProvider,
                                  LinePointsProvider linePointsProvider,
                                  SegmentPool segmentPool,
                                  SegmentPool borderPool)
        {
            this.config = config;
            this.edgePointsProvider = edgePointsProvider;
            this.linePointsProvider = linePointsProvider;
            this.segmentPool = segmentPool;
            this.borderPool = borderPool;
        }

        public Segment Init(SegmentData data)
        {
            Segment segment = data.Border ? borderPool.FetchNext() : segmentPool.FetchNext();
            // Storing the flag lets PathController return the segment to the pool it came from.
            segment.Border = data.Border;
            Vector3[] linePoints = BeziersCurves.GetCurve(data.ControlPoints, config.Density);
            segment.Init(linePointsProvider.GetPoints(linePoints), edgePointsProvider.GetPoints(linePoints));
            return segment;
        }
    }
}
