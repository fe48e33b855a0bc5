// Stand-in for StrangeIoC's Command: one unit of work the command binder builds, injects and executes.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
    public abstract class Command
    {
        [Inject] public IInjectionBinder injectionBinder { get; set; }
        [Inject] public CommandBinder commandBinder { get; set; }

        internal bool retained;
        internal Action released;

        public abstract void Execute();

        /// <summary>Holds back the rest of a sequence until <see cref="Release"/>.</summary>
        public void Retain() => retained = true;

        public void Release()
        {
            if (!retained)
                return;
            retained = false;
            released?.Invoke();
        }
    }
}
