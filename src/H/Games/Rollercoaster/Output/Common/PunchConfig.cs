/*
 * Asset holding DOPunchScale arguments: the punch vector, duration, vibrato (default 10) and
 * elasticity (default 1).
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common {
    [CreateAssetMenu(menuName = "Dorrania/Output/Common/Punch Config")]
    public class PunchConfig : ScriptableObject {
        public Vector3 Punch;
        public float Duration;
        public int Vibrato = 10;
        public float Elasticity = 1f;
    }
}
