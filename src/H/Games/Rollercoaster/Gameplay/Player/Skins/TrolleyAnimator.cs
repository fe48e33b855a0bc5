/*
 * Chooses an animation state for one trolley each frame and passes it to an Animator as an
 * integer. The body, ground, health and input references and the Number are set through the
 * dependency interfaces' setters. Death comes first, then the on-ground states by speed and input,
 * and any moment in the air is Flying.
 */
using H.Games.Rollercoaster.Gameplay.Common;

using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public class TrolleyAnimator : MonoBehaviour, INumberDependent, IPlayerBodyDependent, IGroundControllerDependent, IPlayerHealthDependent, IInputControllerDependent
    {
        [Header("Settings")]
        [SerializeField]
        private TrolleyAnimatorConfig config;
        
        [SerializeField]
        private Animator animator;
        
        private TrolleyStateEnum state;

        private TrolleyStateEnum State
        {
            set
            {
                // Writes to the Animator only when the state changes. The field starts at the
                // enum's default value, so assigning that value first sends nothing.
                if (state != value)
                {
                    state = value;
                    animator.SetInteger("state", (int)state);
                }
            }
        }
        
        public int Number { private get; set; }
        public Rigidbody2D PlayerBody { private get; set; }
        public PlayerGroundController PlayerGroundController { private get; set; }
        public PlayerHealthController PlayerHealthController { private get; set; }
        public Inputs.InputController InputController { private get; set; }
        
        private void Update()
        {
            // Trolleys die in order of Number: with health 2, those numbered 2 and above are Dead
            // (2 < 2.5) while 0 and 1 stay alive.
            if (PlayerHealthController.Health < Number + 0.5f)
            {
                State = TrolleyStateEnum.Dead;
            }
            else if (PlayerGroundController.IsNearGround)
            {
                if (PlayerBody.velocity.magnitude < config.MaxIdleSpeed)
                {
                    State = TrolleyStateEnum.Idle;
                }
                else if (InputController.IsInputOn)
                {
                    State = TrolleyStateEnum.Accelerating;
                }
                else
                {
                    State = TrolleyStateEnum.Running;
                }
            }
            else
            {
                State = TrolleyStateEnum.Flying;
            }
        }
    }
}
