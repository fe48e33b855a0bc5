/*
 * Asset with the counter format, where {0} is the capped value and {1} the target, plus the result
 * colors and tweens.
 */
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges {
    [CreateAssetMenu(menuName = "Dorrania/Output/Challenges/Challenge Score Display Config")]
    public class ChallengeTargetValueDisplayConfig : ScriptableObject {
        public string Format = "{0} / {1}";
        public Color CompletedColor;
        public Color FailedColor;
        public ShakeConfig FailShake;
        public PunchConfig CompletionPunch;
    }
}
