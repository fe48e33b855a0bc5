/*
 * Records the world rotation at Start and reapplies it in LateUpdate, undoing any rotation the
 * object gained earlier in that frame.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class RotationFreezer : MonoBehaviour
    {
        private Quaternion defaultRotation;

        private void Start()
        {
            defaultRotation = transform.rotation;
        }

        private void LateUpdate()
        {
            transform.rotation = defaultRotation;
        }
    }
}
