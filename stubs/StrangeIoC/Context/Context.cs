// Stand-in for StrangeIoC's Context: a context's three binders and its startup (core components, bindings, waiting views, launch).
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.impl
{
    public class Context
    {
        /// <summary>The first context made: it holds the cross-context bindings and takes the views with no context view above them.</summary>
        public static Context firstContext;

        public readonly InjectionBinder injectionBinder;
        public readonly CommandBinder commandBinder;
        public readonly MediationBinder mediationBinder;

        /// <summary>Views registered before the bindings are mapped; null afterwards.</summary>
        private List<View> waitingViews = new List<View>();

        static Context()
        {
            UnityEngine.Engine.OnReset += () => firstContext = null;
        }

        public Context()
        {
            if (firstContext == null)
                firstContext = this;
            injectionBinder = new InjectionBinder(firstContext == this ? null : firstContext.injectionBinder);
            commandBinder = new CommandBinder(injectionBinder);
            mediationBinder = new MediationBinder(injectionBinder);
        }

        public void Start()
        {
            addCoreComponents();
            mapBindings();
            postBindings();
            launch();
        }

        protected virtual void addCoreComponents()
        {
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<CommandBinder>().ToValue(commandBinder);
            injectionBinder.Bind<MediationBinder>().ToValue(mediationBinder);
        }

        protected virtual void mapBindings() { }

        /// <summary>Mediates the views that registered while the bindings were not mapped yet.</summary>
        protected virtual void postBindings()
        {
            List<View> views = waitingViews;
            waitingViews = null;
            foreach (View view in views)
                mediationBinder.Mediate(view);
        }

        protected virtual void launch() { }

        internal void AddView(View view)
        {
            if (waitingViews != null)
                waitingViews.Add(view);
            else
                mediationBinder.Mediate(view);
        }

        internal void RemoveView(View view)
        {
            waitingViews?.Remove(view);
            MediationBinder.Unmediate(view);
        }
    }
}
