/*
 * Tints the trolley sprite with the configured destroyed color when its TrolleyController raises
 * OnDestroyed, and restores the starting color on continue. The subscription follows the assigned
 * controller and whether the component is enabled.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using H.Games.Rollercoaster.Gameplay.Common;

using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class TrolleyColorController : MonoBehaviour, IContinueAware, ITrolleyControllerDependent
    {
        [SerializeField] 
        private TrolleyColorConfig config;

        [SerializeField] 
        private TrolleyController trolleyController;
        
        private Color defaultColor;
        private SpriteRenderer spriteRenderer;

        /// <summary>
        /// Moves the subscription from the previous controller to the new one; either of them may
        /// be null.
        /// </summary>
        public TrolleyController TrolleyController
        {
            set
            {
                if (trolleyController != null)
                {
                    trolleyController.OnDestroyed -= ProcessTrolleyDestroyed;
                }

                trolleyController = value;

                if (trolleyController != null)
                {
                    trolleyController.OnDestroyed += ProcessTrolleyDestroyed;
                }
            }
        }

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        private void Start()
        {
            // Captured in Start, after Awake has fetched the renderer, so the restore color is
            // whatever the sprite has on its first frame.
            defaultColor = spriteRenderer.color;
        }

        public void InitForContinue()
        {
            spriteRenderer.color = defaultColor;
        }

        private void OnEnable()
        {
            if (trolleyController != null)
            {
                trolleyController.OnDestroyed += ProcessTrolleyDestroyed;
            }
        }

        private void OnDisable()
        {
            if (trolleyController != null)
            {
                trolleyController.OnDestroyed -= ProcessTrolleyDestroyed;
            }
        }

        private void ProcessTrolleyDestroyed()
        {
            spriteRenderer.color = config.Destroyed;
        }
    }
}
