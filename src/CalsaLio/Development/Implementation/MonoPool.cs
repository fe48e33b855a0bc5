/*
 * Reuses pooled components by keeping every instance it has created and treating one whose
 * GameObject is inactive as free; GetInstance activates one, and ReturnAllInstances deactivates
 * them all.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Development.Implementation
{
    /// <summary>
    /// Instances of a prefab under this object, reused once returned.
    /// </summary>
    public class MonoPool<T> : MonoBehaviour where T : Component
    {
        [SerializeField] private T prefab;

        private readonly List<T> instances = new List<T>();

        public T GetInstance()
        {
            // An instance deactivated from anywhere else also counts as free here.
            T instance = instances.Find(i => !i.gameObject.activeSelf);
            if (instance == null)
            {
                // The pool never shrinks: each new instance is parented to this transform and
                // stays in the list for reuse.
                instance = Instantiate(prefab, transform);
                instances.Add(instance);
            }
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void ReturnAllInstances()
        {
            foreach (T instance in instances)
            {
                instance.gameObject.SetActive(false);
            }
        }
    }
}
