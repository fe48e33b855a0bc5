/*
 * Sets how many queued positions SoftCurrencyProvider spawns per frame. Any value below 1 still
 * spawns one.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Currencies/Soft Currency Provider")]
    public class SoftCurrencyProviderConfig : ScriptableObject
    {
        public int ItemsSpawnedPerFrame;
    }
}
