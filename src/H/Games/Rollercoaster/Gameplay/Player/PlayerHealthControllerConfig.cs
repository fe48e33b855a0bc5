/*
 * Asset holding the starting health and the step size that damage is rounded to and that death is
 * judged by.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Player Health Controller")]
    public class PlayerHealthControllerConfig : ScriptableObject
    {
        public float MaxHealth;
        public float HealthStep;
    }
}
