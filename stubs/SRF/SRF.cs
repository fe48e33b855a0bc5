// Stand-in for SRF (the utility library under SRDebugger): the service locator makes each service once from the
// stand-in's own implementation of it; the ring buffer type is declared for SRDebugger's interfaces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SRF
{
    public class CircularBuffer<T>
    {
    }
}

namespace SRF.Service
{
    public static class SRServiceManager
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static T GetService<T>() where T : class
        {
            if (!services.TryGetValue(typeof(T), out object service))
            {
                Type type = typeof(T).Assembly.GetTypes().First(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract);
                services[typeof(T)] = service = Activator.CreateInstance(type);
            }
            return (T)service;
        }
    }
}
