/*
 * Tracks which path trigger colliders currently overlap the player and turns that set into a
 * near-ground flag with change events. A shared instance is fed by the trigger mediator and read
 * by the movement, animation and landing code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    public class PlayerGroundController
    {
        public UnityAction<bool> OnStateChanged;
        
        private readonly List<Collider2D> pathColliders;
        
        public PlayerGroundController()
        {
            pathColliders = new List<Collider2D>(2);
        }

        public bool IsNearGround => pathColliders.Count > 0;

        public void AddPathCollider(Collider2D other)
        {
            // Duplicates are ignored, and the event fires only when the set goes from empty to
            // one, so overlapping track pieces do not fire it again.
            if (!pathColliders.Contains(other))
            {
                var prevState = IsNearGround;
                pathColliders.Add(other);
                
                if (!prevState)
                {
                    OnStateChanged?.Invoke(true);
                }
            }
        }

        public void RemovePathCollider(Collider2D other)
        {
            if (pathColliders.Contains(other))
            {
                pathColliders.Remove(other);
            }

            // Fires false whenever the set is empty after the call, including when the collider
            // was not being tracked.
            if (!IsNearGround)
            {
                OnStateChanged?.Invoke(false);
            }
        }
    }
}
