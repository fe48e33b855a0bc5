/*
 * Adds extra join points next to both ends of a sampled curve. Interior points move inward in a
 * larger array, leaving free slots after the first point and before the last. Each slot is filled
 * by an IJoinPointsProvider, working from the interior out toward the endpoint. SegmentInitializer
 * gives the result to the segment's line renderers.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    public class LinePointsProvider
    {
        private readonly LinePointsProviderConfig config;
        private readonly IJoinPointsProvider startJoinPointsProvider;
        private readonly IJoinPointsProvider endJoinPointsProvider;

        public LinePointsProvider(LinePointsProviderConfig config, 
                                  IJoinPointsProvider startJoinPointsProvider, 
                                  IJoinPointsProvider endJoinPointsProvider)
        {
            this.config = config;
            this.startJoinPointsProvider = startJoinPointsProvider;
            this.endJoinPointsProvider = endJoinPointsProvider;
        }

        public Vector3[] GetPoints(Vector3[] points)
        {
            // With no join points configured, or fewer than two points, the input array itself is
            // returned, not a copy.
            if(config.NumOfStartJoinPoints + config.NumOfEndJoinPoints <= 0)
            {
                return points;
            }
            if(points.Length < 2)
            {
                return points;
            }
            
            Vector3[] newPoints = new Vector3[points.Length + config.NumOfStartJoinPoints + config.NumOfEndJoinPoints];

            CopyBasePoints(points, newPoints);

            // This branch uses the nearest interior point as reference. When the input has at most
            // start + end + 2 points, the ForTwo passes use the opposite endpoint instead.
            if ((points.Length - config.NumOfStartJoinPoints - config.NumOfEndJoinPoints) > 2)
            {
                AddStartJoinPoints(newPoints);
                AddEndJoinPoints(newPoints);
            }
            else
            {
                AddStartJoinPointsForTwo(newPoints);
                AddEndJoinPointsForTwo(newPoints);
            }

            return newPoints;
        }

        private void CopyBasePoints(Vector3[] from, Vector3[] to)
        {
            to[0] = from[0];
            for(int i = 1; i < (from.Length - 1); i++)
            {
                // Interior point i moves to i + NumOfStartJoinPoints. With 5 points and one join
                // point at each end, the layout is p0, _, p1, p2, p3, _, p4, and the join passes
                // fill the blanks.
                to[config.NumOfStartJoinPoints + i] = from[i];
            }
            to[to.Length - 1] = from[from.Length - 1];
        }

        private void AddStartJoinPoints(Vector3[] points)
        {
            var firstPoint = points[0];
            var startIndex = config.NumOfStartJoinPoints;
            // The reference is the first copied interior point, just after the free slots.
            var firstMidPoint = points[startIndex + 1];
            var n = 0;
            // Fills from slot NumOfStartJoinPoints down to 1, each slot built from the first point
            // and the point just after it. With two join points, slot 2 uses p1 and slot 1 uses
            // the new slot 2.
            while (n < config.NumOfStartJoinPoints)
            {
                points[startIndex] = startJoinPointsProvider.GetPoint(firstPoint, points[startIndex + 1], firstMidPoint);
                n++;
                startIndex--;
            }
        }

        private void AddStartJoinPointsForTwo(Vector3[] points)
        {
            var firstPoint = points[0];
            var startIndex = config.NumOfStartJoinPoints;
            var firstMidPoint = points[points.Length - 1];
            
            if (config.NumOfStartJoinPoints <= 0)
            {
                return;
            }
            // The first slot takes the last point as both neighbour and reference. Later slots
            // chain outward as in AddStartJoinPoints.
            points[startIndex--] = startJoinPointsProvider.GetPoint(firstPoint, firstMidPoint, firstMidPoint);
            var n = 1;

            while (n < config.NumOfStartJoinPoints)
            {
                points[startIndex] = startJoinPointsProvider.GetPoint(firstPoint, points[startIndex + 1], firstMidPoint);
                n++;
                startIndex--;
            }
        }

        private void AddEndJoinPoints(Vector3[] points)
        {
            var lastPoint = points[points.Length - 1];
            // This is the first free slot before the last point; the point before it, the last
            // copied interior point, is the reference.
            var startIndex = points.Length - 1 - config.NumOfEndJoinPoints;
            var firstMidPoint = points[startIndex - 1];
            var n = 0;
            // Fills forward toward the last point, each slot built from the one before it.
            while (n < config.NumOfEndJoinPoints)
            {
                points[startIndex] = endJoinPointsProvider.GetPoint(lastPoint, points[startIndex - 1], firstMidPoint);
                n++;
                startIndex++;
            }
        }

        private void AddEndJoinPointsForTwo(Vector3[] points)
        {
            var lastPoint = points[points.Length - 1];
            var startIndex = points.Length - 1 - config.NumOfEndJoinPoints;
            var firstMidPoint = points[0];
            if (config.NumOfEndJoinPoints <= 0)
            {
                return;
            }
            // Mirrors AddStartJoinPointsForTwo, with the first point as neighbour and reference.
            points[startIndex ++] = endJoinPointsProvider.GetPoint(lastPoint, firstMidPoint, firstMidPoint);
            var n = 1;
            while (n < config.NumOfEndJoinPoints)
            {
                points[startIndex] = endJoinPointsProvider.GetPoint(lastPoint, points[startIndex - 1], firstMidPoint);
                n++;
                startIndex++;
            }
        }
    }
}
