// Stand-in for UnityEngine.Object (Unity engine): names, null-when-destroyed, Instantiate, Destroy, Find*.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static T Instantiate<T>(T original) where T : Object => (T)Prefabs.Clone(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object =>
            (T)Prefabs.Clone(original, parent, instantiateInWorldSpace);

        /// <summary>Destroys the object at the end of the frame, or t seconds (scaled) later.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.ScheduleDestroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>includeInactive also finds components of inactive objects in loaded scenes.</summary>
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object =>
            Engine.objects.Where(g => includeInactive ? !g.destroyed && g.Root.home != null && g.Root.home.isLoaded : g.Live)
                .SelectMany(g => g.components.OfType<T>()).FirstOrDefault();

        /// <summary>Components of active objects in loaded scenes.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live<T>().ToArray();
    }
}
