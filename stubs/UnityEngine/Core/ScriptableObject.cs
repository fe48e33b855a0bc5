// Stand-in for UnityEngine.ScriptableObject (Unity engine): data assets; Awake and OnEnable on creation.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = Blank(type);
            Wake(so);
            return so;
        }

        /// <summary>A new instance that has had no messages yet (for loaders that fill its fields first).</summary>
        internal static ScriptableObject Blank(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            return so;
        }

        internal static void Wake(ScriptableObject so)
        {
            Engine.Send(so, "Awake");
            Engine.Send(so, "OnEnable");
        }
    }
}
