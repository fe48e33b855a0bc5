/*
 * Color switcher timing: score points per theme step, total blend duration, and seconds between
 * blend steps.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    [CreateAssetMenu(menuName = "Dorrania/Output/Colors/Color Switcher Config")]
    public class ColorSwitcherConfig : BaseConfig {
        public int ThemeScoreInterval;
        public float AnimationDuration;
        public float AnimationInterval;
    }
}
