/*
 * Computes a join point from an edge point and two mid points.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    public interface IJoinPointsProvider
    {
        Vector3 GetPoint(Vector3 edgePoint, Vector3 midPoint, Vector3 firstMidPoint);
    }
}
