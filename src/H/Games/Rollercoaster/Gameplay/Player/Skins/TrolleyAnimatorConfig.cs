/*
 * Speed below which TrolleyAnimator shows an on-ground trolley as Idle.
 */
using UnityEngine;

using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Trolley Animator Config")]
    public class TrolleyAnimatorConfig : ScriptableObject
    {
        public float MaxIdleSpeed;
    }
}
