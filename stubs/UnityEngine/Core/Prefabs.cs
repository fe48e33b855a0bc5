// Stand-in-only part of the Unity engine stand-in: placeholder prefabs and assets, the auto-fill of serialized references, Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Placeholders stand in for the prefabs and assets a Unity project would have. A placeholder prefab is a GameObject
    /// outside every scene (so it gets no messages) holding the component. Its null serialized references are filled:
    /// components and GameObjects with blank child objects (3 levels deep), or, for a scene object, the object of that
    /// type the same scene already holds; ScriptableObjects with their data asset (Resources) or a blank instance;
    /// other assets (sprites, clips, ...) with blank instances; null arrays, lists and strings with empty ones.
    /// </summary>
    public static class Prefabs
    {
        private const int Depth = 3;

        /// <summary>Stand-in only: fills the component's null serialized references as above, so a scene object the start builds behaves like a wired one. Call it once the scene's other objects exist.</summary>
        public static void Fill(Component component) => FillFields(component, component.gameObject, component, Depth);

        /// <summary>The placeholder prefab of a component type, one per type.</summary>
        internal static Object Placeholder(Type type)
        {
            string key = "prefab:" + type.FullName;
            return Resources.cache.TryGetValue(key, out Object prefab) ? prefab : Make(type, type.Name, key);
        }

        /// <summary>A new placeholder of the type (cached under the key before it is filled), or null for an abstract type.</summary>
        internal static Object Make(Type type, string name, string key)
        {
            Object made = type.IsAbstract ? null
                : typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.Blank(type)
                : type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) ? NewObject(name, null)
                : BlankAsset(type);
            if (made != null) made.name = name;
            Resources.cache[key] = made;
            if (made is ScriptableObject so) FillAsset(so);
            else if (made is GameObject g && type != typeof(GameObject))
            {
                Resources.cache[key] = made = g.AddComponent(type);
                FillObject(g, Depth);
            }
            return made;
        }

        internal static void FillAsset(ScriptableObject asset)
        {
            FillFields(asset, null, asset, Depth);
            ScriptableObject.Wake(asset);
        }

        /// <summary>The types of the loaded assemblies that use the stand-ins (and of the stand-ins), by name.</summary>
        internal static IEnumerable<Type> GameTypes() => AppDomain.CurrentDomain.GetAssemblies()
            .Concat(Assembly.GetEntryAssembly()?.GetReferencedAssemblies().Select(Assembly.Load) ?? Enumerable.Empty<Assembly>()).Distinct()
            .Where(a => a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(n => n.Name == typeof(Object).Assembly.GetName().Name))
            .SelectMany(a => a.GetTypes()).OrderBy(t => t.FullName, StringComparer.Ordinal);

        internal static IEnumerable<Type> ConcreteTypes(Type type) =>
            GameTypes().Where(t => type.IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters);

        private static void FillObject(GameObject g, int depth)
        {
            foreach (Component c in g.components.ToArray()) FillFields(c, g, c, depth);
        }

        private static void FillFields(object target, GameObject owner, Object self, int depth)
        {
            foreach (FieldInfo f in JsonUtility.SerializedFields(target.GetType()).Where(f => JsonUtility.Serialized(f.FieldType, true)))
            {
                object value = f.GetValue(target);
                if (value is Object o ? !o : value == null) f.SetValue(target, Blank(f.FieldType, f.Name, owner, self, depth));
                else if (value is IList list && JsonUtility.IsNested(JsonUtility.ListElement(f.FieldType)))
                    foreach (object item in list) FillFields(item, owner, self, depth);
                else if (JsonUtility.IsNested(f.FieldType)) FillFields(value, owner, self, depth);
            }
        }

        private static object Blank(Type t, string name, GameObject owner, Object self, int depth)
        {
            Type element = JsonUtility.ListElement(t);
            if (t == typeof(string)) return "";
            if (element != null) return t.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(t);
            if (JsonUtility.IsNested(t))
            {
                if (depth <= 0) return null;
                object nested = JsonUtility.New(t);
                FillFields(nested, owner, self, depth - 1);
                return nested;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t)) return Resources.Asset(t);
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return BlankAsset(t);
            Type concrete = t.IsAbstract ? ConcreteTypes(t).FirstOrDefault() : t;
            if (owner == null) return concrete == typeof(GameObject) ? NewObject(name, null) : concrete == null ? null : Placeholder(concrete);
            Object inScene = InScene(t, owner, self);
            if (inScene != null || depth <= 0 || concrete == null) return inScene;
            GameObject child = NewObject(name, owner.transform);
            child.blank = true;
            Object made = concrete == typeof(GameObject) ? child : concrete == typeof(Transform) ? child.transform : child.AddComponent(concrete);
            FillObject(child, depth - 1);
            return made;
        }

        private static Object BlankAsset(Type t) =>
            t.IsAbstract || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
                ? null : (Object)Activator.CreateInstance(t, true);

        /// <summary>A component of the type on another object of the owner's scene that the fill did not make.</summary>
        private static Object InScene(Type t, GameObject owner, Object self)
        {
            SceneData home = owner.Root.home;
            if (home == null || t == typeof(GameObject)) return null;
            return Engine.objects.Where(g => !g.blank && g.Root.home == home)
                .SelectMany(g => g.components).FirstOrDefault(c => t.IsInstanceOfType(c) && c != self);
        }

        private static GameObject NewObject(string name, Transform parent)
        {
            var g = new GameObject(name) { home = null };
            g.transform.SetParent(parent, false);
            return g;
        }

        /// <summary>Instantiate: copies the hierarchy and the components' serialized fields (references inside the copy point into the copy), then wakes it where it lands.</summary>
        internal static Object Clone(Object original, Transform parent, bool worldSpace)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            if (original is ScriptableObject so)
            {
                ScriptableObject copy = ScriptableObject.Blank(so.GetType());
                CopyFields(so, copy, map);
                copy.name = so.name + "(Clone)";
                ScriptableObject.Wake(copy);
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject root = Copy(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            root.name = source.name + "(Clone)";
            if (parent == null || worldSpace)
            {
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }
            if (parent != null) root.transform.SetParent(parent, worldSpace);
            else
            {
                root.home = Engine.TargetScene;
                Engine.LiveChanged(root, false);
            }
            return map[original];
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { home = null, tag = source.tag, layer = source.layer, blank = source.blank };
            if (source.transform is RectTransform rect) ((RectTransform)g.AddComponent(typeof(RectTransform))).CopyRect(rect);
            g.transform.CopyLocal(source.transform);
            g.SetActive(source.activeSelf);
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = g;
                if (copy is Behaviour b) b.enabled = ((Behaviour)c).enabled;
                g.components.Add(copy);
                map[c] = copy;
            }
            for (int i = 0; i < source.transform.childCount; i++)
                Copy(source.transform.GetChild(i).gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in JsonUtility.SerializedFields(from.GetType()).Where(f => JsonUtility.Serialized(f.FieldType, true)))
                f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array array:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
                case object nested when JsonUtility.IsNested(nested.GetType()):
                    object newNested = JsonUtility.New(nested.GetType());
                    CopyFields(nested, newNested, map);
                    return newNested;
                default:
                    return value;
            }
        }
    }
}
