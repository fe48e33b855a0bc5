/*
 * Color switcher that tints the Image on its own object with each theme's first color.
 */
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Colors {
    [RequireComponent(typeof(Image))]
    public class ImageColorSwitcher : ColorSwitcher {
        private Image image;

        protected override void Awake() {
            // Fetched before base.Awake, which may already apply colors.
            image = GetComponent<Image>();
            base.Awake();
        }

        protected override void SetColors(ColorThemeData colorTheme) {
            image.color = colorTheme.GetColor(0);
        }
    }
}
