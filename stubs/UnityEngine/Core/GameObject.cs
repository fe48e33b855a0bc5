// Stand-in for UnityEngine.GameObject (Unity engine): components, activity, tag, layer.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>Scene of a root object; null for prefabs, which get no messages.</summary>
        internal SceneData home;
        /// <summary>Made by the placeholder fill; scene look-ups pass over it.</summary>
        internal bool blank;
        private bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            home = Engine.TargetScene;
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type type in components) AddComponent(type);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>Active in a loaded scene: the state in which the engine sends messages.</summary>
        internal bool Live => !destroyed && activeInHierarchy && Root.home != null && Root.home.isLoaded;
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as a layer in this stub, unlike Unity, which accepts only layers 0 to 31
        /// and logs an error otherwise.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Plain string equality in this stub, unlike Unity, which logs an error when the tag is
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = Live;
            active = value;
            Engine.LiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the required components first; wakes the new one if the object is live.</summary>
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) return transform as RectTransform ?? ToRectTransform();
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null)
            {
                Debug.LogError($"Can't add {type.Name} to {name}: it already has one.");
                return null;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && Live) Engine.Wake(mb);
            return c;
        }

        private RectTransform ToRectTransform()
        {
            Transform old = transform;
            var rect = new RectTransform { gameObject = this };
            rect.TakeOver(old);
            components[components.IndexOf(old)] = rect;
            transform = rect;
            old.destroyed = true;
            return rect;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            transform.SelfAndDescendants().Select(t => t.gameObject)
                .Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }
    }
}
