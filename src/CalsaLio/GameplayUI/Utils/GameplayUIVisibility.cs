/*
 * Base visibility component for a gameplay UI element of a serialized type. Show activates the
 * object and notifies OnShow listeners, and Hide deactivates it. Subclasses override both to route
 * the request elsewhere.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;

namespace CalsaLio.GameplayUI.Utils
{
    [DisallowMultipleComponent]
    public class GameplayUIVisibility : View
    {
        public event UnityAction OnShow;

        [SerializeField] private GameplayUIElementType type;
        public GameplayUIElementType Type => type;

        public virtual void Hide() => gameObject.SetActive(false);

        public virtual void Show()
        {
            gameObject.SetActive(true);
            OnShowCompleted();
        }

        /// <summary>
        /// Subclasses call this after their own show logic, so that listeners hear about the show
        /// even when the object is not activated directly.
        /// </summary>
        protected void OnShowCompleted() => OnShow.Dispatch();
    }
}
