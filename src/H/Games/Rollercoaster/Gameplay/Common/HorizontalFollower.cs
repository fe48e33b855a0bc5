/*
 * Moves this object along x in whole steps of twice WidthRatio times Width, so that it stays
 * within WidthRatio times Width of the target's x plus OffsetX, while y and z are kept. A
 * coroutine started in OnEnable repeats the check every UpdateInterval seconds while the component
 * is enabled.
 */
using System.Collections;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    public class HorizontalFollower : MonoBehaviour
    {
        [SerializeField] private HorizontalFollowerConfig config;
        
        [SerializeField] public Transform Target;

        private void OnEnable()
        {
            StartCoroutine(UpdatePositionCoroutine());
        }

        private IEnumerator UpdatePositionCoroutine()
        {
            // The loop ends the first time the component is found disabled after a wait, and
            // OnEnable starts a new loop.
            while (enabled)
            {
                UpdatePosition();
                yield return new WaitForSeconds(config.UpdateInterval);
            }
        }

        private void UpdatePosition()
        {
            if (Target == null)
            {
                return;
            }
            
            bool isValid = false;

            var x = transform.position.x;
            var targetOffset = Target.position.x + config.OffsetX;
            // A zero or negative tile could not move x towards the target, so nothing is snapped then.
            if (config.WidthRatio * config.Width <= 0f)
            {
                return;
            }

            // Example with Width 2 and WidthRatio 1.5: the half-span is 3 and the step is 6. For a
            // target offset of 10 and x of 0, the second loop moves x to 6 and then to 12, where
            // the gap is -2.
            while (targetOffset - x < -config.WidthRatio * config.Width)
            {
                x -= 2 * config.WidthRatio * config.Width;
                isValid = true;
            }

            while (targetOffset - x > config.WidthRatio * config.Width)
            {
                x += 2 * config.WidthRatio * config.Width;
                isValid = true;
            }

            // The transform is written only when at least one step was taken.
            if (isValid)
            {
                UpdatePosition(new Vector3(x, transform.position.y, transform.position.z));
            }
        }

        private void UpdatePosition(Vector3 position)
        {
            transform.position = position;
        }
    }
}
