using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// One shared T, found in the scene or made on first use on its own object that survives
    /// scene loads.
    /// </summary>
    public class HSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        protected static bool isQuitting;

        /// <summary>
        /// Once the application quits no new object is made, so this may then return null.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (instance == null && !isQuitting)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        var holder = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(holder);
                        instance = holder.AddComponent<T>();
                    }
                }

                return instance;
            }
        }

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }
    }
}
