/*
 * Creates windows from prefabs, looked up by their exact class. Prefabs come first from the
 * serialized WindowsList and then from every Window in Resources. If two prefabs share a class,
 * the first one wins and later ones are logged as duplicates. CreateWindow instantiates the prefab
 * under the model's window parent, then injects and runs a constructor object on it. It wraps the
 * result in WindowFactoryData, and the caller must call Show on that for the window to be
 * displayed.
 */
using System;
using System.Collections.Generic;
using CalsaLio.Strange;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Windows.Factory
{
    public class WindowFactory : View
    {
        [Inject] private IWindowModel windowModel;
        [Inject] private IInjectionBinder injectionBinder;

        [SerializeField] private WindowsList windowsList;

        private readonly Dictionary<Type, Window> prefabTypeMap = new Dictionary<Type, Window>();

        protected override void Awake()
        {
            CachePrefabs(windowsList.windows);
            CachePrefabs(Resources.LoadAll<Window>(string.Empty));
            
            base.Awake();
        }

        private void CachePrefabs(IEnumerable<Window> prefabs)
        {
            foreach (Window prefab in prefabs)
            {
                if (prefab == null)
                    continue;
                
                Type key = prefab.GetType();
                if (prefabTypeMap.ContainsKey(key))
                {
                    Debug.LogErrorFormat("[Windows] Window prefab of type: '{0}' already cached. Check for duplicates.", key);
                    continue;
                }
                
                prefabTypeMap.Add(key, prefab);
            }
        }

        public WindowFactoryData<T> CreateWindow<T>() where T : Window
        {
            return CreateWindow<T, NullWindowConstructor<T>>();
        }

        public WindowFactoryData<T> CreateWindow<T, U>() where T : Window where U : IWindowConstructor<T>, new()
        {
            return CreateWindow<T, U>(new U());
        }

        public WindowFactoryData<T> CreateWindow<T, U>(U constructor) where T : Window where U : IWindowConstructor<T>
        {
            Type type = typeof(T);
            // The key is the prefab's concrete class, so asking for a base class does not find
            // prefabs of a derived class.
            T prefab = prefabTypeMap.ContainsKey(type) ? (T)prefabTypeMap[type] : null;
            T window = prefab != null ? Instantiate(prefab, windowModel.WindowsParent, false) : null;
            
            // With no prefab, a wrapper holding null is still returned, and its Show then does
            // nothing.
            if (window != null)
            {
                // Dependencies are injected into the constructor before Construct uses them.
                injectionBinder.injector.Inject(constructor);
                constructor.Construct(window);
            }
            else
            {
                Debug.LogErrorFormat("[Windows] Window prefab of type: '{0}' not found.", type);
            }

            return new WindowFactoryData<T>(window, windowModel);
        }
    }
}
