// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): scenes by name; what each holds is given by SceneManager.Define.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<string> order = new List<string>();
        private static readonly Dictionary<string, UnityAction> builds = new Dictionary<string, UnityAction>();
        private static readonly List<SceneData> loaded = new List<SceneData>();
        private static readonly List<Action> pending = new List<Action>();
        private static SceneData active, building;
        private static bool started;
        internal static readonly SceneData dontDestroyOnLoad = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true };

        static SceneManager() => Reset();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>Scene new GameObjects go to: the one being loaded, else the active one.</summary>
        internal static SceneData Target => building ?? active;

        public static int sceneCount => loaded.Count;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneAt(int index) => new Scene(loaded[index]);
        public static Scene GetSceneByName(string name) => new Scene(loaded.FirstOrDefault(s => s.name == name));

        /// <summary>Stand-in only: loading the scene runs build, with the scene as the target of new GameObjects.</summary>
        public static void Define(string name, UnityAction build)
        {
            if (!order.Contains(name)) order.Add(name);
            builds[name] = build;
        }

        /// <summary>Loads in the next frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        /// <summary>Loads at the start of the next frame: Awake/OnEnable of its objects, then sceneLoaded; null if the scene is not defined.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!builds.ContainsKey(sceneName))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been defined (SceneManager.Define).");
                return null;
            }
            var op = new AsyncOperation();
            pending.Add(() => Load(sceneName, mode, op));
            return op;
        }

        /// <summary>Unloads at the start of the next frame, destroying the scene's objects; null if no such scene is loaded.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneData scene = GetSceneByName(sceneName).data;
            if (scene == null) return null;
            var op = new AsyncOperation();
            // Unity will not unload the last loaded scene. This stub has no such check, so
            // unloading the only scene leaves none loaded and sets active to null.
            pending.Add(() =>
            {
                op.isDone = true;
                Unload(scene);
            });
            return op;
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Scene old = GetActiveScene();
            active = scene.data;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        internal static void RunPending()
        {
            Action[] ops = pending.ToArray();
            pending.Clear();
            foreach (Action op in ops)
            {
                try
                {
                    op();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private static void Load(string name, LoadSceneMode mode, AsyncOperation op)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in loaded.ToArray()) Unload(s);
                Time.levelLoadTime = Time.time;
            }
            if (!started) RunInitializers(RuntimeInitializeLoadType.BeforeSceneLoad);
            var scene = new SceneData { name = name, buildIndex = order.IndexOf(name) };
            loaded.Add(scene);
            building = scene;
            try
            {
                builds[name]?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            scene.isLoaded = true;
            foreach (GameObject root in new Scene(scene).GetRootGameObjects()) Engine.LiveChanged(root, false);
            building = null;
            op.isDone = true;
            if (mode == LoadSceneMode.Single || active == null) SetActiveScene(new Scene(scene));
            sceneLoaded?.Invoke(new Scene(scene), mode);
            if (started) return;
            started = true;
            RunInitializers(RuntimeInitializeLoadType.AfterSceneLoad);
        }

        /// <summary>The [RuntimeInitializeOnLoadMethod] methods, around the first scene load.</summary>
        private static void RunInitializers(RuntimeInitializeLoadType when)
        {
            foreach (MethodInfo m in Prefabs.GameTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
                if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == when) m.Invoke(null, null);
        }

        private static void Unload(SceneData scene)
        {
            foreach (GameObject root in new Scene(scene).GetRootGameObjects()) Engine.DestroyNow(root);
            scene.isLoaded = false;
            loaded.Remove(scene);
            if (active == scene) active = loaded.FirstOrDefault();
            sceneUnloaded?.Invoke(new Scene(scene));
        }

        /// <summary>Forgets every scene, definition, pending load and listener, and opens an empty active scene.</summary>
        internal static void Reset()
        {
            order.Clear();
            builds.Clear();
            loaded.Clear();
            pending.Clear();
            started = false;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
            active = new SceneData { name = "Untitled", buildIndex = -1, isLoaded = true };
            loaded.Add(active);
        }
    }
}
