/*
 * Marks the GameObject carrying this component in Awake so it survives scene loads.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public class DontDestroyOnLoad : MonoBehaviour
    {
        #region Unity flow

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        #endregion
    }
}
