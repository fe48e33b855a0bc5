/*
 * On every physics step, copies the target Rigidbody2D's position and velocity onto this object's
 * own body, which is fetched once in Awake, so the two bodies move as one.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class RigidFollower : MonoBehaviour
    {
        [Header("Following")] [SerializeField] private Rigidbody2D targetBody;

        private Rigidbody2D rigidBody;

        private void Awake()
        {
            rigidBody = GetComponent<Rigidbody2D>();
        }

        private void FixedUpdate()
        {
            rigidBody.position = targetBody.position;
            rigidBody.velocity = targetBody.velocity;
        }
    }
}
