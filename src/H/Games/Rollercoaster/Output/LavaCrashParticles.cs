/*
 * Listens to every lava object in its list and, when one reports a trolley crash at a position,
 * spawns an effect from CFX_SpawnSystem at that position plus a fixed offset. Before it is placed,
 * each colour switcher in the instance gets the game context, sets up its colours again and
 * restarts the particle system on its own object.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Level;
using H.Games.Rollercoaster.Output.Colors;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output
{
    public class LavaCrashParticles : MonoBehaviour
    {
        [SerializeField] private Vector3 offset;
        [SerializeField] private GameObject template;

        [SerializeField] private GameContext gameContext;

        [SerializeField] private Lava[] lavas;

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
                // Entries are null-checked before unsubscribing, because a lava object that is
                // destroyed before this component is disabled remains in the array.
                if (lava != null)
                {
                    lava.OnTrolleyCrashed -= ProcessTrolleyCrashed;
                }
            }
        }

        private void ProcessTrolleyCrashed(Vector3 position)
        {
            var instance = CFX_SpawnSystem.GetNextObject(template, true);

            // Pooled instances get the context and colours each spawn, then each system is
            // replayed.
            foreach (var colorSwitcher in instance.GetComponentsInChildren<ColorSwitcher>())
            {
                var particleSystem = colorSwitcher.GetComponent<ParticleSystem>();

                colorSwitcher.GameContext = gameContext;
                colorSwitcher.InitColors();
                particleSystem.Play();
            }

            instance.transform.position = position + offset;
        }
    }
}
