// Stand-in for StrangeIoC's InjectionBinder and InjectionBinding: type keys bound to a type, a singleton or a value, locally or cross-context.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinder : IInjectionBinder
    {
        private readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();
        private readonly Dictionary<Type, InjectionBinding> crossContextBindings;

        public Injector injector { get; }

        /// <param name="root">The first context's binder, which holds the cross-context bindings; null for the first one.</param>
        public InjectionBinder(InjectionBinder root)
        {
            crossContextBindings = root?.crossContextBindings ?? new Dictionary<Type, InjectionBinding>();
            injector = new Injector(this);
        }

        /// <summary>A new binding replaces this binder's earlier one of the same key.</summary>
        public InjectionBinding Bind<T>() => Bind(typeof(T));

        internal InjectionBinding Bind(Type key) => bindings[key] = new InjectionBinding(this, key);

        internal bool HasBinding(Type key) => bindings.ContainsKey(key) || crossContextBindings.ContainsKey(key);

        /// <summary>Moves the binding to the shared cross-context set; a key bound there already keeps its first binding (and singleton).</summary>
        internal void MoveToCrossContext(InjectionBinding binding)
        {
            if (bindings.TryGetValue(binding.key, out InjectionBinding local) && local == binding)
                bindings.Remove(binding.key);
            if (!crossContextBindings.ContainsKey(binding.key))
                crossContextBindings.Add(binding.key, binding);
        }

        public T GetInstance<T>() => (T)GetInstance(typeof(T));

        /// <summary>Local binding first, then cross-context; an unbound concrete class is built anew.</summary>
        public object GetInstance(Type key)
        {
            if (bindings.TryGetValue(key, out InjectionBinding binding) || crossContextBindings.TryGetValue(key, out binding))
                return binding.GetValue();
            if (key.IsAbstract || key.IsInterface)
                throw new InvalidOperationException("[Strange] No binding for " + key.FullName);
            return injector.Inject(injector.Construct(key));
        }
    }

    public class InjectionBinding
    {
        private readonly InjectionBinder binder;
        internal readonly Type key;
        private Type type;
        private object value;
        private bool singleton;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = key;
            type = key;
        }

        public InjectionBinding To<T>()
        {
            type = typeof(T);
            return this;
        }

        public InjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public InjectionBinding ToValue(object o)
        {
            value = o;
            return this;
        }

        public InjectionBinding CrossContext()
        {
            binder.MoveToCrossContext(this);
            return this;
        }

        /// <summary>Built by the binder that made the binding; a singleton is kept before its members are injected, so two singletons may inject each other.</summary>
        internal object GetValue()
        {
            if (value != null)
                return value;
            object instance = binder.injector.Construct(type);
            if (singleton)
                value = instance;
            return binder.injector.Inject(instance);
        }
    }
}
