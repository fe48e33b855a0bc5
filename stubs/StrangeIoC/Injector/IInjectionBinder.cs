// Stand-in for StrangeIoC's IInstanceProvider and IInjectionBinder: what callers see of a context's injection binder.
using strange.extensions.injector.impl;

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
    }
}

namespace strange.extensions.injector.api
{
    public interface IInjectionBinder : strange.framework.api.IInstanceProvider
    {
        Injector injector { get; }
        InjectionBinding Bind<T>();
    }
}
