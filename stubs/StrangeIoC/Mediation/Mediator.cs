// Stand-in for StrangeIoC's Mediator: the MonoBehaviour the mediation binder adds beside a view.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class Mediator : MonoBehaviour
    {
        /// <summary>Called once the mediator is injected.</summary>
        public virtual void OnRegister() { }

        /// <summary>Called when its view is destroyed.</summary>
        public virtual void OnRemove() { }
    }
}
