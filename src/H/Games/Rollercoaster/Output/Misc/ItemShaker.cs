/*
 * Shakes the object by jumping its local position to random x and y offsets at a fixed interval
 * until the duration is covered, then resets it to the origin. One WaitForSeconds built in Awake
 * is reused by every shake. Each call to Shake starts its own coroutine.
 */
using System.Collections;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class ItemShaker : MonoBehaviour
    {
        [SerializeField]
        private float duration;

        [SerializeField]
        private float interval;

        [SerializeField]
        private float strength;

        private WaitForSeconds shakeEnumerator;
        private Vector3 shakeVector;

        private void Awake()
        {
            shakeEnumerator = new WaitForSeconds(interval);
        }

        public void Shake()
        {
            StartCoroutine(ShakeCoroutine());
        }

        private IEnumerator ShakeCoroutine()
        {
            float time = 0f;
            while (time < duration)
            {
                transform.localPosition = GetShakeVector();
                yield return shakeEnumerator;

                time += interval;
            }

            // Ends at the local origin, not at the position held before the shake.
            transform.localPosition = Vector3.zero;
        }

        private Vector3 GetShakeVector()
        {
            // Each axis is uniform in [-strength/2, strength/2]; strength 0.4 gives offsets from
            // -0.2 to 0.2. z is never set, so it stays 0.
            shakeVector.x = Random.value * strength - strength / 2;
            shakeVector.y = Random.value * strength - strength / 2;

            return shakeVector;
        }
    }
}
