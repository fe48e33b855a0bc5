/*
 * Settings for the continue fade: the delay and length in seconds, and which numbered colour
 * properties of the material to animate.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output {
    [CreateAssetMenu(menuName = "Dorrania/Output/Continue Background Config")]
    public class ContinueBackgroundConfig : ScriptableObject {
        public float FadeOutDelay;
        public float FadeOutDuration;
        public int FirstColor = 1;
        public int NumOfColors = 2;
        public Material Material;
        public string ColorPattern = "_Color{0}";
    }
}
