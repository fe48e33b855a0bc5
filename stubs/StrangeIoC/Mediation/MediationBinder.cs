// Stand-in for StrangeIoC's MediationBinder and MediationBinding: view types bound to the mediators added beside each view.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;

namespace strange.extensions.mediation.impl
{
    public class MediationBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        public MediationBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        /// <summary>Replaces an earlier binding of the view type.</summary>
        public MediationBinding BindView<T>() => bindings[typeof(T)] = new MediationBinding();

        public MediationBinding GetBinding<T>() => bindings.TryGetValue(typeof(T), out MediationBinding binding) ? binding : null;

        /// <summary>
        /// Injects the view, then for every binding of its type or a base type adds each mediator not
        /// on the view yet, injects it (with the view under both types) and registers it.
        /// </summary>
        internal void Mediate(View view)
        {
            injectionBinder.injector.Inject(view);
            foreach (KeyValuePair<Type, MediationBinding> binding in bindings)
            {
                if (!binding.Key.IsInstanceOfType(view))
                    continue;
                var values = new Dictionary<Type, object> { [view.GetType()] = view, [binding.Key] = view };
                foreach (Type type in binding.Value.mediators)
                {
                    if (view.mediators.Exists(m => m.GetType() == type))
                        continue;
                    var mediator = (Mediator)view.gameObject.AddComponent(type);
                    view.mediators.Add(mediator);
                    injectionBinder.injector.Inject(mediator, values);
                    mediator.OnRegister();
                }
            }
        }

        internal static void Unmediate(View view)
        {
            foreach (Mediator mediator in view.mediators)
                mediator.OnRemove();
            view.mediators.Clear();
        }
    }

    public class MediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        /// <summary>A mediator already in the binding is not added twice.</summary>
        public MediationBinding ToMediator<T>()
        {
            if (!mediators.Contains(typeof(T)))
                mediators.Add(typeof(T));
            return this;
        }

        public MediationBinding To<T>() => ToMediator<T>();
    }
}
