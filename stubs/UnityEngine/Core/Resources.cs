// Stand-in for UnityEngine.Resources and TextAsset (Unity engine): data files under <output>/Resources, else blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    /// <summary>
    /// Resources/&lt;path&gt;.json holds a ScriptableObject ("$type": full class name, then its fields as JsonUtility
    /// writes them; a reference field may give another data file's path); Resources/&lt;path&gt;.txt a TextAsset. Other loads give placeholders (see Prefabs). Loads are cached.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static List<KeyValuePair<string, Type>> dataFiles;

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The data asset (a .json with "$type") or text asset (.txt, or .json without "$type") at the path, or null.</summary>
        public static Object Load(string path)
        {
            string key = "file:" + path, file = Path.Combine(Root, path);
            if (cache.TryGetValue(key, out Object asset)) return asset;
            string json = File.Exists(file + ".json") ? File.ReadAllText(file + ".json") : null;
            string text = json ?? (File.Exists(file + ".txt") ? File.ReadAllText(file + ".txt") : null);
            Type type = json == null ? null : TypeOf(json);
            if (type != null) return LoadData(path, type, json);
            return cache[key] = text == null ? null : new TextAsset(text) { name = Path.GetFileName(path) };
        }

        /// <summary>The file's asset if it is a T; with no file, a placeholder T (ScriptableObject, prefab or blank asset).</summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path);
            if (asset != null) return asset as T;
            string key = typeof(T).FullName + ":" + path;
            return (T)(cache.TryGetValue(key, out asset) ? asset : Prefabs.Make(typeof(T), Path.GetFileName(path), key));
        }

        /// <summary>Every data asset under the folder that is a T, then for a component T one placeholder prefab per concrete subclass.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.Length == 0 ? "" : path.TrimEnd('/') + "/";
            IEnumerable<T> assets = DataFiles().Where(f => f.Key.StartsWith(folder) && typeof(T).IsAssignableFrom(f.Value))
                .Select(f => (T)Load(f.Key));
            if (typeof(Component).IsAssignableFrom(typeof(T)))
                assets = assets.Concat(Prefabs.ConcreteTypes(typeof(T)).Select(t => (T)Prefabs.Placeholder(t)));
            return assets.ToArray();
        }

        /// <summary>The first data asset of the type, else one blank (filled) instance per type.</summary>
        internal static Object Asset(Type type)
        {
            string path = DataFiles().FirstOrDefault(f => type.IsAssignableFrom(f.Value)).Key;
            if (path != null) return Load(path);
            string key = "asset:" + type.FullName;
            return cache.TryGetValue(key, out Object asset) ? asset : Prefabs.Make(type, type.Name, key);
        }

        private static IEnumerable<KeyValuePair<string, Type>> DataFiles() => dataFiles ??= !Directory.Exists(Root)
            ? new List<KeyValuePair<string, Type>>()
            : Directory.GetFiles(Root, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new KeyValuePair<string, Type>(
                    Path.GetRelativePath(Root, f).Replace('\\', '/')[..^5], TypeOf(File.ReadAllText(f))))
                .Where(f => f.Value != null).ToList();

        /// <summary>The class a data file's "$type" names; null if it names none.</summary>
        private static Type TypeOf(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                if (!doc.RootElement.TryGetProperty("$type", out JsonElement t)) return null;
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(t.GetString())).FirstOrDefault(x => x != null);
                if (type == null) Debug.LogError($"Resources: no class '{t.GetString()}' for a data file.");
                return type;
            }
        }

        private static Object LoadData(string path, Type type, string json)
        {
            ScriptableObject asset = ScriptableObject.Blank(type);
            asset.name = Path.GetFileName(path);
            cache["file:" + path] = asset;
            JsonUtility.Overwrite(json, asset, true);
            Prefabs.FillAsset(asset);
            return asset;
        }

        internal static void Reset()
        {
            cache.Clear();
            dataFiles = null;
        }
    }
}
