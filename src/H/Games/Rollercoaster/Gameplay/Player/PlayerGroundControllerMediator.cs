/*
 * Connects Unity trigger callbacks to the shared PlayerGroundController. A path-tagged collider
 * that starts overlapping the trigger is added to the tracked set, and one that stops overlapping
 * is removed. Colliders with other tags are ignored.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Utilities;

using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [RequireComponent(typeof(Collider2D))]
    public class PlayerGroundControllerMediator : MonoBehaviour
    {
        [SerializeField] 
        private GameContext gameContext;

        private PlayerGroundController groundController;

        private void Awake()
        {
            // Taken from GameContext so that PlayerController and the movement code read the same
            // instance.
            groundController = gameContext.PlayerGroundController;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.Path))
            {
                groundController.AddPathCollider(other);
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.Path))
            {
                groundController.RemovePathCollider(other);
            }
        }
    }
}
