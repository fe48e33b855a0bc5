/*
 * Color switcher that tints every Image assigned in the inspector with the theme's first color.
 */
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Colors {
    public class ImageGroupColorSwitcher : ColorSwitcher {
        [SerializeField] private Image[] images;

        protected override void SetColors(ColorThemeData colorTheme) {
            foreach (var image in images) {
                image.color = colorTheme.GetColor(0);
            }
        }
    }
}
