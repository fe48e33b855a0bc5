/*
 * Returns soft-currency items to the pool once they fall too far behind the player along the x
 * axis. While enabled, it keeps its own list of the pool's items in step by listening to the
 * pool's spawn and return events. Each frame it checks every tracked item against the player's
 * position and hands stale ones back through CurrencyPool.Return.
 */
using System.Collections.Generic;
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    public class CurrencyGarbageCollector : MonoBehaviour
    {
        /// <summary>
        /// How far, in world units along x, an item may lag behind the player before Update returns
        /// it.
        /// </summary>
        [SerializeField]
        private float deactivateCurrencyMargin;

        [SerializeField]
        private Transform player;

        [SerializeField]
        private GameContext gameContext;

        /// <summary>
        /// Only the two pool event handlers add to or remove from this list.
        /// </summary>
        private List<Gameplay.Currencies.SoftCurrencyController> items;

        private void Awake()
        {
            // Awake runs before OnEnable in Unity, so the list exists before the first spawn event
            // can arrive.
            items = new List<Gameplay.Currencies.SoftCurrencyController>();
        }

        private void OnEnable()
        {
            gameContext.CurrencyPool.OnItemSpawned += ProcessSoftCurrencySpawned;
            gameContext.CurrencyPool.OnItemReturned += ProcessSoftCurrencyReturned;
        }

        private void OnDisable()
        {
            // When gameContext is null, unsubscribing is skipped so disabling does not dereference
            // it.
            if (gameContext != null)
            {
                gameContext.CurrencyPool.OnItemSpawned -= ProcessSoftCurrencySpawned;
                gameContext.CurrencyPool.OnItemReturned -= ProcessSoftCurrencyReturned;
            }
        }

        private void ProcessSoftCurrencySpawned(Gameplay.Currencies.SoftCurrencyController item)
        {
            items.Add(item);
        }

        private void ProcessSoftCurrencyReturned(Gameplay.Currencies.SoftCurrencyController item)
        {
            items.Remove(item);
        }

        private void Update()
        {
            // The loop runs backward so that, if Return causes ProcessSoftCurrencyReturned to
            // remove the current item, the next element is not skipped.
            for (var i = items.Count - 1; i >= 0; i--)
            {
                var item = items[i];
                // The item must trail by more than the margin. With a margin of 5 and the player
                // at x 20, an item at 14 gives -6 and is returned, while one at 16 gives -4 and
                // stays.
                if (item.transform.position.x - player.position.x < -deactivateCurrencyMargin)
                {
                    gameContext.CurrencyPool.Return(item);
                }
            }
        }
    }
}
