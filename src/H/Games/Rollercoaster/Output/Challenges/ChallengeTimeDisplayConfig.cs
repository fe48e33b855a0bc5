/*
 * Asset with the minutes:seconds format, where {1:00} pads seconds to two digits, plus colors and
 * tweens. The progress display uses this type too.
 */
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges {
    [CreateAssetMenu(menuName = "Dorrania/Output/Challenges/Challenge Time Display Config")]
    public class ChallengeTimeDisplayConfig : ScriptableObject {
        public string Format = "{0:0}:{1:00}";
        public Color CompletedColor;
        public Color FailedColor;
        public ShakeConfig FailShake;
        public PunchConfig CompletionPunch;
    }
}
