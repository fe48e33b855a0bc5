using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    /// <summary>
    /// Keeps level scenery at the target's x and y, on its own depth.
    /// </summary>
    public class Follower : MonoBehaviour
    {
        public Transform Target { get; set; }

        private void LateUpdate()
        {
            if (Target != null)
                transform.position = new Vector3(Target.position.x, Target.position.y, transform.position.z);
        }
    }
}
