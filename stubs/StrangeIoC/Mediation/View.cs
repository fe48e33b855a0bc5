// Stand-in for StrangeIoC's View: a MonoBehaviour that registers with its context, which injects and mediates it.
using System.Collections.Generic;
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        private Context context;
        internal readonly List<Mediator> mediators = new List<Mediator>();

        protected virtual void Awake() => Register();

        /// <summary>Tries again for a view that woke before its context existed.</summary>
        protected virtual void Start() => Register();

        protected virtual void OnDestroy() => context?.RemoveView(this);

        /// <summary>The context of the nearest context view up the parents, else the first context.</summary>
        private void Register()
        {
            if (context != null)
                return;
            ContextView contextView = GetComponentInParent<ContextView>();
            context = contextView != null ? contextView.context : Context.firstContext;
            context?.AddView(this);
        }
    }
}
