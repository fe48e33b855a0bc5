/*
 * Tuning values for PlayerMovementController: speed caps for normal and boosted movement, the
 * forces along the track, and the airborne push with its direction and the height below which it
 * applies.
 */
using UnityEngine;

using H.Games.Rollercoaster.Configs.Common;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Player Movement Config")]
    public class PlayerMovementConfig : BaseConfig
    {
        public float MaxMoveVelocity;
        public float MaxBoostedVelocity;
        
        public float MoveForce;
        public float BoostForce;

        public Vector2 FlyDownDirection = new Vector2(0.0f, -1.0f);
        public float FlyDownForce;
        public float ForceHeightLimit;
    }
}
