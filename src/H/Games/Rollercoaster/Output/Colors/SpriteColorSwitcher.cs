/*
 * Color switcher that tints the SpriteRenderer on its object with the theme's first color.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteColorSwitcher : ColorSwitcher {
        private SpriteRenderer sprite;

        protected override void Awake() {
            // Fetched before base.Awake, which may already apply colors.
            sprite = GetComponent<SpriteRenderer>();
            base.Awake();
        }

        protected override void SetColors(ColorThemeData colorTheme) {
            sprite.color = colorTheme.GetColor(0);
        }
    }
}
