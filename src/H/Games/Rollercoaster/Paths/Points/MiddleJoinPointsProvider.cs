/*
 * Returns the midpoint of the edge point and its neighbour, flattened onto the edge point's line
 * along the axis with the smaller offset. E.g. edge (0,0) and neighbour (4,2) give (2,0).
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    public class MiddleJoinPointsProvider : IJoinPointsProvider
    {
        private float ratio;

        public Vector3 GetPoint(Vector3 edgePoint, Vector3 midPoint, Vector3 firstMidPoint)
        {
            var point = (edgePoint + midPoint) * 0.5f;
            var distance = point - edgePoint;
            
            if (Mathf.Abs(distance.y) < Mathf.Abs(distance.x))
            {
                point.y = edgePoint.y;
            }
            else
            {
                point.x = edgePoint.x;
            }
            
            return point;
        }
    }
}
