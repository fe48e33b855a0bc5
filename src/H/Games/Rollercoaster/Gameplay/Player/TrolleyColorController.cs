/*
 * Recolors a trolley sprite to the configured destroyed color when the linked trolley controller
 * raises OnDestroyed, and restores the sprite's starting color when a continue begins. The handler
 * is attached and detached as the component is enabled and disabled, and moved whenever another
 * controller is assigned.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using H.Games.Rollercoaster.Gameplay.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class TrolleyColorController : MonoBehaviour, IContinueAware
    {
        [SerializeField]
        private TrolleyColorConfig config;
        [SerializeField]
        private TrolleyController trolleyController;

        private Color defaultColor;
        private SpriteRenderer spriteRenderer;

        public TrolleyController TrolleyController
        {
            // Detaching from the old controller first stops a replaced trolley's destruction from
            // still tinting this sprite.
            set
            {
                if (trolleyController != null)
                    trolleyController.OnDestroyed -= ProcessTrolleyDestroyed;

                trolleyController = value;

                if (trolleyController != null)
                    trolleyController.OnDestroyed += ProcessTrolleyDestroyed;
            }
        }

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        private void Start()
        {
            // Read in Start, after Awake has cached the renderer, so InitForContinue restores the
            // color the sprite had when play began.
            defaultColor = spriteRenderer.color;
        }

        public void InitForContinue()
        {
            spriteRenderer.color = defaultColor;
        }

        private void OnEnable()
        {
            if (trolleyController != null)
                trolleyController.OnDestroyed += ProcessTrolleyDestroyed;
        }

        /// <summary>
        /// Detaching here means a disabled component ignores destruction events.
        /// </summary>
        private void OnDisable()
        {
            if (trolleyController != null)
                trolleyController.OnDestroyed -= ProcessTrolleyDestroyed;
        }

        private void ProcessTrolleyDestroyed()
        {
            spriteRenderer.color = config.Destroyed;
        }
    }
}
