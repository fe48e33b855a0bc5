// Stand-in for StrangeIoC's signals: typed listener lists with 0-2 payloads, dispatched in the order listeners were added.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public abstract class BaseSignal
    {
        private readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>The payload types, by which the command binder injects the values.</summary>
        internal readonly Type[] types;

        /// <summary>Raised after the listeners with the payload values; the command binder hooks here.</summary>
        internal event Action<object[]> Dispatched;

        protected BaseSignal(params Type[] types)
        {
            this.types = types;
        }

        protected void Add(Delegate listener)
        {
            if (!listeners.Contains(listener))
                listeners.Add(listener);
        }

        protected void Remove(Delegate listener) => listeners.Remove(listener);

        /// <summary>A copy, so listeners may add or remove listeners while being called.</summary>
        protected Delegate[] Listeners => listeners.ToArray();

        protected void Raise(params object[] values) => Dispatched?.Invoke(values);
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action listener) => Add(listener);
        public void RemoveListener(Action listener) => Remove(listener);

        /// <summary>A listener removed once it has been called.</summary>
        public void AddOnce(Action listener)
        {
            Action once = null;
            once = () =>
            {
                Remove(once);
                listener();
            };
            Add(once);
        }

        public void Dispatch()
        {
            foreach (Action listener in Listeners)
                listener();
            Raise();
        }
    }

    public class Signal<T> : BaseSignal
    {
        public Signal() : base(typeof(T)) { }

        public void AddListener(Action<T> listener) => Add(listener);
        public void RemoveListener(Action<T> listener) => Remove(listener);

        public void Dispatch(T value)
        {
            foreach (Action<T> listener in Listeners)
                listener(value);
            Raise(value);
        }
    }

    public class Signal<T1, T2> : BaseSignal
    {
        public Signal() : base(typeof(T1), typeof(T2)) { }

        public void AddListener(Action<T1, T2> listener) => Add(listener);
        public void RemoveListener(Action<T1, T2> listener) => Remove(listener);

        public void Dispatch(T1 value1, T2 value2)
        {
            foreach (Action<T1, T2> listener in Listeners)
                listener(value1, value2);
            Raise(value1, value2);
        }
    }
}
