/*
 * PathController settings: ramp start, visibility distance ahead and behind, update period, and
 * whether joins follow random parts.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Path Controller Config")]
    public class PathControllerConfig : ScriptableObject
    {
        public Vector3 StartPosition;

        public float VisibleOffset;

        public float CleanUpInterval;

        public bool AddJoins;
    }
}
