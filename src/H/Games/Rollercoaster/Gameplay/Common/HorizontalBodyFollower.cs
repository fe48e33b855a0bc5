using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    /// <summary>
    /// Parallax scenery: moves by MoveFactor of the target body's horizontal speed and, like
    /// HorizontalFollower, jumps whole tiles to stay within WidthRatio * Width of it.
    /// </summary>
    public class HorizontalBodyFollower : MonoBehaviour
    {
        [SerializeField] private HorizontalBodyFollowerConfig config;

        public Rigidbody2D Target { get; set; }

        private void FixedUpdate()
        {
            if (Target == null)
                return;

            var position = transform.position;
            position.x += Target.velocity.x * config.MoveFactor * Time.deltaTime;
            var tile = 2 * config.WidthRatio * config.Width;
            if (tile > 0f)
                position.x += Mathf.RoundToInt((Target.position.x - position.x) / tile) * tile;
            transform.position = position;
        }
    }
}
