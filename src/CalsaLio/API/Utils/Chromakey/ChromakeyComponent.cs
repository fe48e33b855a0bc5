/*
 * Base for debug-only chromakey effects: it removes itself outside the editor and debug builds,
 * and while enabled it follows the chromakey state from HApi.Development, applying the current
 * state as soon as it is enabled.
 */
using CalsaLio.Core;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API.Utils.Chromakey
{
    public abstract class ChromakeyComponent : MonoBehaviour
    {
        protected bool isInitialized;

        protected abstract void Init();
        
        protected abstract void Switch(Color color, bool isEnabled);

        private void Awake()
        {
            // In a release player build the component destroys itself before Init, so no subclass
            // code runs.
            if (!Application.isEditor && !Debug.isDebugBuild)
            {
                Destroy(this);
                return;
            }
            Init();
        }

        private void OnEnable()
        {
            if(!isInitialized)
                return;
            HApi.Development.OnChromakeyStateSwitched += Switch;
            // Applies the current state at once so a component enabled after a toggle still
            // matches it.
            Switch(HApi.Development.GetChromakeyColor(), HApi.Development.IsChromakeyEnabled());
        }

        private void OnDisable()
        {
            HApi.Development.OnChromakeyStateSwitched -= Switch;
        }
    }
}
