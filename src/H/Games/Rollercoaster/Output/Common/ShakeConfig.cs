/*
 * Editor-created asset holding shake settings: a duration, vibrato (default 10), randomness
 * (default 90), a fade-out flag and a per-axis strength.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Common/Shake Config")]
    public class ShakeConfig : ScriptableObject
    {
        public float Duration;
        public int Vibrato = 10;
        public float Randomness = 90f;
        public bool FadeOut = true;
        public Vector3 Strength;
    }
}
