/*
 * Places a join point halfway between an edge point and its neighbour. It then flattens the point
 * onto the edge point's horizontal or vertical line, or, when the neighbour is the reference
 * point, mirrors it past the edge point.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    public class CounterJoinPointsProvider : IJoinPointsProvider
    {
        public Vector3 GetPoint(Vector3 edgePoint, Vector3 midPoint, Vector3 firstMidPoint)
        {
            var point = (edgePoint + midPoint) * 0.5f;
            var distance = point - edgePoint;

            // A neighbour within 0.1 of the reference counts as the reference. E.g. edge (0,0) and
            // neighbour (4,2) give (2,1): this becomes (2,-1) when mirrored and (2,0) otherwise.
            if ((firstMidPoint - midPoint).magnitude < 0.1f)
            {
                if (Mathf.Abs(distance.y) < Mathf.Abs(distance.x))
                {
                    point.y = 2 * edgePoint.y - point.y;
                }
                else
                {
                    point.x = 2 * edgePoint.x - point.x;
                }
            }
            else
            {
                if (Mathf.Abs(distance.y) < Mathf.Abs(distance.x))
                {
                    point.y = edgePoint.y;
                }
                else
                {
                    point.x = edgePoint.x;
                }
            }

            return point;
        }
    }
}
