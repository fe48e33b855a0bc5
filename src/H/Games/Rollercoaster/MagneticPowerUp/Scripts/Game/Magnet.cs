/*
 * Pulls nearby collectibles toward this object while the magnet is on. Game state changes turn it
 * on when a run starts or continues and off when it fails, but only when the power-up is enabled
 * and either active (trial or purchased) or forced by customizing. Each unpaused frame it scans a
 * circle for collectible colliders and claims new Magnetible items through their Pulled flag, so
 * each is tracked once. It then moves every tracked item part of the way toward the magnet and
 * drops items that were destroyed or deactivated.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Customizing;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config;
using H.Games.Rollercoaster.Utilities;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game {
    public class Magnet : MonoBehaviour {
        public UnityAction OnActivated;

        [SerializeField]
        private MagnetConfig config;

        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private GameObject magnetEffect;

        private MagnetPowerUpController magnetPowerUpController;
        private GameStateController gameStateController;
        private PauseController pauseController;
        private GameCustomizing gameCustomizing;

        /// <summary>
        /// Items claimed by this magnet; UpdateItems drops entries once they are destroyed or
        /// inactive.
        /// </summary>
        private readonly List<Transform> items = new List<Transform>();
        /// <summary>
        /// Fixed buffer for the non-allocating overlap query, so at most 20 colliders come back per
        /// frame; colliders beyond that are picked up on later frames while they stay in range.
        /// </summary>
        private readonly Collider2D[] result = new Collider2D[20];

        private bool active;

        private void Awake() {
            magnetPowerUpController = gameContext.MagnetPowerUpController;
            gameStateController = gameContext.GameStateController;
            pauseController = gameContext.PauseController;
            gameCustomizing = gameContext.GameCustomizing;
        }

        private void Start() {
            active = false;
            magnetEffect.SetActive(active);
        }

        /// <summary>
        /// Subscribes only when the power-up is enabled, so a disabled magnet never reacts to state
        /// changes.
        /// </summary>
        private void OnEnable() {
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            gameStateController.OnStateChanged += HandleGameStateChanged;
        }

        private void OnDisable() {
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            if (gameContext != null) {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
        }

        private void HandleGameStateChanged(GameStateEnum state) {
            if (!magnetPowerUpController.IsEnabled) {
                return;
            }
            // ForceMagnet lets customizing switch the magnet on even without a trial or purchase.
            if (!magnetPowerUpController.IsActive && !gameCustomizing.ForceMagnet) {
                return;
            } 
            switch (state) {
                case GameStateEnum.Playing:
                case GameStateEnum.ContinuePlaying:
                    ActivateMagnet();
                    break;
                case GameStateEnum.Failed:
                    DeactivateMagnet();
                    break;
            }
        }

        private void ActivateMagnet() {
            active = true;
            magnetEffect.SetActive(active);
            
            OnActivated?.Invoke();            
        }

        private void DeactivateMagnet() {
            active = false;
            magnetEffect.SetActive(active);            
        }

        private void Update() {
            if (pauseController.Paused) {
                return;
            }
            // With ForceMagnet set, pulling runs even if no Playing state has set active.
            if (active || gameCustomizing.ForceMagnet) {
                AddNewItems();
                UpdateItems();
            }
        }

        private void AddNewItems() {
            var count = Physics2D.OverlapCircleNonAlloc(
                transform.position, 
                config.PullRadius, 
                result, 
                1 << LayersManager.Collectibles
            );
            for (var i = 0; i < count; i++) {
                var magnetible = result[i].GetComponent<Magnetible>();
                // The Pulled check keeps an item that is already in the list from being added
                // again on each frame it stays in range.
                if (magnetible != null && !magnetible.Pulled) {
                    magnetible.Pulled = true;
                    items.Add(magnetible.transform);
                }
            }
        }

        private void UpdateItems() {
            // Walks backwards so RemoveAt does not shift entries that have not been visited yet.
            for (var i = items.Count - 1; i >= 0; i--) {
                var item = items[i];
                // The null check uses Unity's overloaded equality, so destroyed items are removed
                // as well as deactivated ones.
                if (item != null && item.gameObject.activeInHierarchy) {
                    Pull(item);
                } else {
                    items.RemoveAt(i);
                }
            }
        }

        private void Pull(Transform item) {
            var distance = Vector2.Distance(transform.position, item.position);
            var inMagnetPos = GetMagnetiblePositionUpdated(item, distance);
            // Keeps the item's own z, so only its 2D position changes.
            item.position = new Vector3(inMagnetPos.x, inMagnetPos.y, item.position.z);
        }

        private Vector2 GetMagnetiblePositionUpdated(Transform item, float distance) {
            // Lerp clamps t to 0..1. With Force 10 and a 0.02 s frame, an item 1.5 units away gets
            // t = 0.2 / 2 = 0.1 and covers a tenth of the gap. The 0.5 offset keeps the divisor
            // positive, and nearer items move a larger share, snapping in once t reaches 1.
            return Vector2.Lerp(item.position, transform.position, 
                config.Force * Time.deltaTime / (0.5f + distance)
            );
        }
    }
}
