/*
 * Static front that runs coroutines on the singleton instance, so code without its own
 * MonoBehaviour can start and stop them. Once the inherited isQuitting flag is set, starting
 * returns null and stopping does nothing.
 */
using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    public class CoroutineManager : HSingleton<CoroutineManager>
    {
        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            if (isQuitting)
            {
                return null;
            }

            // The cast is needed because this class's static methods of the same name hide
            // MonoBehaviour's instance methods.
            return ((MonoBehaviour)Instance).StartCoroutine(routine);
        }

        public static void StopCoroutine(Coroutine routine)
        {
            if (isQuitting)
            {
                return;
            }

            ((MonoBehaviour)Instance).StopCoroutine(routine);
        }

        public static void StopAllCoroutines()
        {
            ((MonoBehaviour)Instance).StopAllCoroutines();
        }

        void OnDestroy()
        {
            // Ends every coroutine run through this manager when it is destroyed.
            StopAllCoroutines();
        }
    }
}
