// Stand-in for StrangeIoC's SignalCommandBinder and CommandBinding: a signal type bound to commands run on each dispatch.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
    public class CommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        public CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        /// <summary>
        /// Replaces an earlier binding of the signal. The signal comes from the injection binder, which
        /// gets a local singleton binding for it when it has none (local or cross-context) yet.
        /// </summary>
        public CommandBinding Bind<T>()
        {
            Type key = typeof(T);
            if (!bindings.ContainsKey(key))
            {
                if (!injectionBinder.HasBinding(key))
                    injectionBinder.Bind(key).ToSingleton();
                var signal = (BaseSignal)injectionBinder.GetInstance(key);
                signal.Dispatched += values => Run(bindings[key], signal.types, values);
            }
            return bindings[key] = new CommandBinding();
        }

        public CommandBinding GetBinding<T>() => bindings.TryGetValue(typeof(T), out CommandBinding binding) ? binding : null;

        /// <summary>Each command gets the payload values injected by the signal's payload types.</summary>
        private void Run(CommandBinding binding, Type[] types, object[] values)
        {
            var payload = new Dictionary<Type, object>();
            for (int i = 0; i < values.Length; i++)
                payload[types[i]] = values[i];
            RunFrom(binding.commands.ToArray(), 0, payload, binding.sequence);
        }

        /// <summary>In a sequence a retained command holds back the rest until it releases.</summary>
        private void RunFrom(Type[] commands, int index, Dictionary<Type, object> payload, bool sequence)
        {
            for (int i = index; i < commands.Length; i++)
            {
                var command = (Command)injectionBinder.injector.Inject(injectionBinder.injector.Construct(commands[i]), payload);
                command.Execute();
                if (sequence && command.retained)
                {
                    int next = i + 1;
                    command.released = () => RunFrom(commands, next, payload, true);
                    return;
                }
            }
        }
    }

    public class CommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();
        internal bool sequence;

        /// <summary>A command already in the binding is not added twice.</summary>
        public CommandBinding To<T>()
        {
            if (!commands.Contains(typeof(T)))
                commands.Add(typeof(T));
            return this;
        }

        public CommandBinding InSequence()
        {
            sequence = true;
            return this;
        }
    }
}
