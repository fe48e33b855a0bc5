/*
 * Color switcher that sets the start color of its object's particle system to the theme's first
 * color.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    [RequireComponent(typeof(ParticleSystem))]
    public class ParticleColorSwitcher : ColorSwitcher {
        private ParticleSystem.MainModule main;

        protected override void Awake() {
            var particleSystem = GetComponent<ParticleSystem>();
            // MainModule is a struct that refers to the system, so setting startColor on this
            // stored copy still changes the particle system.
            main = particleSystem.main;
            base.Awake();
        }

        protected override void SetColors(ColorThemeData colorTheme) {
            main.startColor = colorTheme.GetColor(0);
        }
    }
}
