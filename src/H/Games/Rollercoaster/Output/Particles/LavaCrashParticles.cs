/*
 * Spawns crash particles wherever a trolley crashes into any of the listed lavas. Each spawned
 * effect gets this component's game context and start theme index copied onto every ColorSwitcher
 * beneath it.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Level;
using H.Games.Rollercoaster.Output.Colors;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class LavaCrashParticles : ColorSwitcher
    {
        [Header("Particles")]
        [SerializeField]
        private Vector3 offset;

        [SerializeField]
        private GameObject template;

        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private Lava[] lavas;

        private void Start()
        {

        }

        private void OnEnable()
        {
            foreach (var lava in lavas)
            {
                lava.OnTrolleyCrashed += ProcessTrolleyCrashed;
            }
        }

        private void OnDisable()
        {
            foreach (var lava in lavas)
            {
                // Skips lavas already destroyed, since OnDisable can run while the scene is being
                // torn down.
                if (lava != null)
                {
                    lava.OnTrolleyCrashed -= ProcessTrolleyCrashed;
                }
            }
        }

        private void ProcessTrolleyCrashed(Vector3 position)
        {
            // The particle object comes from CFX_SpawnSystem rather than being instantiated here.
            GameObject particlesObject = CFX_SpawnSystem.GetNextObject(template, true);

            foreach (ColorSwitcher colorSwitcher in particlesObject.GetComponentsInChildren<ColorSwitcher>())
            {
                // Each ColorSwitcher under the template must sit on a GameObject with a
                // ParticleSystem, because Play is called on it directly.
                var particles = colorSwitcher.GetComponent<ParticleSystem>();
                colorSwitcher.GameContext = gameContext;
                colorSwitcher.StartThemeIndex = StartThemeIndex;
                particles.Play();
            }
            // The offset shifts the effect away from the crash point reported by the lava.
            particlesObject.transform.position = position + offset;
        }

        protected override void SetColors(ColorThemeData colorTheme)
        {

        }

    }
}
