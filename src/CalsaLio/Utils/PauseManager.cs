using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Passes the application's pause and focus messages on to code that is not a MonoBehaviour.
    /// It must sit on a scene object to hear them.
    /// </summary>
    public class PauseManager : MonoBehaviour
    {
        public static event UnityAction<bool> OnPause;
        public static event UnityAction<bool> OnFocus;

        private void OnApplicationPause(bool isPaused)
        {
            OnPause.Dispatch(isPaused);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            OnFocus.Dispatch(hasFocus);
        }
    }
}
