/*
 * Trolley that trails a target body while joined to it. On every physics step while Running, it
 * steers its velocity toward the target: the direction to the target is scaled by the smaller of
 * the two speeds and blended with the current velocity. It then checks whether it lies ahead of
 * the target along the target's motion. If it does, and the target's x velocity exceeds
 * minValidationVelocity, it deals damage through healthController. Destroy disables the joint, and
 * InitForContinue enables it again.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [RequireComponent(typeof(Joint2D))]
    public class FollowTrolleyController : TrolleyController
    {
        [SerializeField] private Rigidbody2D targetBody;
        
        [Header("Follow settings")]
        [SerializeField, Range(0, 1)] private float targetBodyVelocityRatio;
        [SerializeField] private float positionAmplitudeTolerance;
        [SerializeField] private float minValidationVelocity;

        private Joint2D joint;
        
        private float rigidBodyVelocityRatio;

        protected override void Init()
        {
            base.Init();
            joint = GetComponent<Joint2D>();

            // The two weights sum to 1. Example: a target ratio of 0.3 keeps 0.7 of the trolley's
            // own velocity.
            rigidBodyVelocityRatio = 1 - targetBodyVelocityRatio;
        }
        
        public override void InitForContinue()
        {
            base.InitForContinue();

            joint.enabled = true;
        }

        protected void FixedUpdate()
        {
            if (Running)
            {
                FollowTarget();

                ValidatePosition();
            }
        }

        private void FollowTarget()
        {
            if (joint.enabled)
            {
                var distance = targetBody.position - rigidBody.position;
                // Capping the pull at the slower speed keeps steering from accelerating beyond
                // either body. Example: speeds of 4 and 6 give a pull of length 4.
                distance = distance.normalized * GetFollowMagnitude();
                rigidBody.velocity = distance * targetBodyVelocityRatio + rigidBody.velocity * rigidBodyVelocityRatio;
            }
        }

        private float GetFollowMagnitude()
        {
            return Mathf.Min(rigidBody.velocity.magnitude, targetBody.velocity.magnitude);
        }

        private void ValidatePosition()
        {
            var distance = rigidBody.position - targetBody.position;
            // The difference is small when the offset from the target points the same way the
            // target moves, meaning this trolley lies ahead of it.
            var velocityDistanceDiff = targetBody.velocity.normalized - distance.normalized;

            if (velocityDistanceDiff.magnitude < positionAmplitudeTolerance)
            {
                if (targetBody.velocity.x > minValidationVelocity)
                {
                    // Example: Health 5 and number 2 give 4, which is applied. Health 2 and number
                    // 2 give 1, which is skipped because damage must exceed 1.
                    var couplingDamage = healthController.Health - number + 1;
                    if (couplingDamage > 1 + Mathf.Epsilon)
                    {
                        healthController.Damage(couplingDamage);
                    }
                }
            }
        }

        protected override void Destroy()
        {
            base.Destroy();
            joint.enabled = false;
        }
    }
}
