/*
 * Jitters the object's local position in the x/y plane for a set time when Shake is called. It
 * jumps to a new random offset every interval and then snaps back to the local origin.
 */
using System.Collections;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    public class ItemShaker : MonoBehaviour
    {
        [SerializeField]
        private float duration = default;

        [SerializeField]
        private float interval = default;
            
        [SerializeField]
        private float strength = default;
            
        private WaitForSeconds shakeEnumerator = default;    

        private Vector3 shakeVector = default;
        
        public ItemShaker()
        {
        }
        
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

            // Time advances by interval rather than by real time. Duration 1 with interval 0.25
            // gives offsets at 0, 0.25, 0.5 and 0.75, four in all, before the reset.
            while (time < duration)
            {
                transform.localPosition = GetShakeVector();

                yield return shakeEnumerator;

                time += interval;
            }

            transform.localPosition = Vector3.zero;
        }

        private Vector3 GetShakeVector()
        {
            // Random.value lies in 0..1, so each axis falls between -strength/2 and +strength/2.
            // The z component is never assigned and stays 0.
            shakeVector.x = Random.value * strength - strength / 2f;
            shakeVector.y = Random.value * strength - strength / 2f;
            return shakeVector;
        }
    }
}
