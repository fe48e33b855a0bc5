/*
 * Asset listing the themes that color switchers cycle through by score, wrapping back to the
 * first.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    [CreateAssetMenu(menuName = "Dorrania/Output/Colors/Color Themes Config")]
    public class ColorThemesConfig : BaseConfig {
        public ColorThemeData[] ColorThemes;
    }
}
