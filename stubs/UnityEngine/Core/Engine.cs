// Stand-in-only frame loop of the Unity engine stand-in: messages, coroutines, destroys; driven by the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Runs frames: Engine.Step(seconds), Engine.Run(seconds); Engine.Reset() between tests.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static float fixedTime;

        /// <summary>Frames stepped since the start or the last Reset.</summary>
        public static int FrameCount { get; private set; }

        /// <summary>Raised by Reset, after the engine's own state is cleared; stand-ins clear their static state here.</summary>
        public static event Action OnReset;

        internal static SceneData TargetScene => SceneManager.Target;

        /// <summary>One frame: scene loads (with the coroutines that wait on them, as Unity resumes them once the loaded objects
        /// are awake), pending Starts, FixedUpdates (fixed steps of 0.02 s scaled), Update, coroutines, LateUpdate, destroys.</summary>
        public static void Step(float seconds = 1f / 60)
        {
            FrameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.unscaledTime += seconds;
            // Not clamped here; Unity caps Time.deltaTime at Time.maximumDeltaTime, so one long
            // step here advances scaled time by all of its seconds.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            SceneManager.RunPending();
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.operation != null && co.operation.isDone) Advance(co);
            RunStarts();
            float delta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            // Time.time keeps the frame's value during these calls, whereas Unity returns
            // Time.fixedTime inside FixedUpdate; with no maximumDeltaTime clamp, one long step
            // runs every fixed step it covers.
            for (; fixedTime + Time.fixedDeltaTime <= Time.time; fixedTime += Time.fixedDeltaTime) SendFrame("FixedUpdate");
            Time.deltaTime = delta;
            SendFrame("Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && FrameCount > co.yieldFrame && co.ready()) Advance(co);
            coroutines.RemoveAll(co => co.done);
            SendFrame("LateUpdate");
            for (int i = 0; i < pendingDestroy.Count; i++)
                if (pendingDestroy[i].Value <= Time.time) DestroyNow(pendingDestroy[i].Key);
            pendingDestroy.RemoveAll(d => d.Value <= Time.time || d.Key.destroyed);
        }

        /// <summary>Steps frames of 1/60 s until the given time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60 - 1e-3); i > 0; i--) Step();
        }

        /// <summary>Drops every object and coroutine, clears scenes, time, prefs, loaded assets and the quit flag, then raises OnReset.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            FrameCount = 0;
            fixedTime = 0f;
            Time.Reset();
            SceneManager.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            OnReset?.Invoke();
        }

        /// <summary>The app goes to the background (true) or comes back: OnApplicationFocus(!paused), OnApplicationPause(paused).</summary>
        public static void Pause(bool paused)
        {
            SendAll("OnApplicationFocus", !paused);
            SendAll("OnApplicationPause", paused);
        }

        private static void SendFrame(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled) Send(mb, message);
        }

        /// <summary>Sends a message to every awake behaviour of a live object.</summary>
        internal static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.Live) Send(mb, message, args);
        }

        /// <summary>Calls the named method (any access, inherited too) if the object's class has one; exceptions are logged.</summary>
        internal static object Send(Object target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                Type[] parameters = args.Select(a => a.GetType()).ToArray();
                for (Type t = type; method == null && t != null && t != typeof(Object); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                messages[(type, message)] = method;
            }
            try
            {
                return method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>Awake (once), then OnEnable and a pending Start if the behaviour is enabled.</summary>
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                behaviours.Add(mb);
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.Live)
            {
                mb.onEnabled = true;
                Send(mb, "OnEnable");
                if (!mb.started) pendingStart.Add(mb);
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Send(mb, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.enabled) Wake(mb);
            else Disable(mb);
        }

        /// <summary>After activity or parent changes: wakes a hierarchy that became live, or disables one that stopped (ending its coroutines).</summary>
        internal static void LiveChanged(GameObject g, bool was)
        {
            bool now = g.Live;
            if (was == now) return;
            foreach (Transform t in g.transform.SelfAndDescendants().ToList())
            foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (now && t.gameObject.Live) Wake(mb);
                else if (!now)
                {
                    Disable(mb);
                    StopCoroutines(mb);
                }
            }
        }

        private static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.started || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    if (Send(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.Live)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner) co.done = true;
        }

        /// <summary>Runs the coroutine to its next wait; a yielded IEnumerator runs nested, to its end.</summary>
        private static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                object wait = top.Current;
                if (wait is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.yieldFrame = FrameCount;
                co.ready = ReadyWhen(wait);
                co.operation = wait as AsyncOperation;
                return;
            }
        }

        private static Func<bool> ReadyWhen(object wait)
        {
            switch (wait)
            {
                case WaitForSeconds w:
                    float at = Time.time + w.seconds;
                    return () => Time.time >= at;
                case Coroutine other:
                    return () => other.done;
                case AsyncOperation op:
                    return () => op.isDone;
                // WaitForEndOfFrame lands here too, so it resumes after Update of a later frame;
                // Unity resumes it at the end of the same frame, after rendering.
                default:
                    return () => true;
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj) pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>Destroys now: OnDisable and OnDestroy, then the object (with its children) counts as null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            switch (obj)
            {
                case GameObject g:
                    List<GameObject> all = g.transform.SelfAndDescendants().Select(t => t.gameObject).ToList();
                    foreach (GameObject o in all)
                    foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray()) Disable(mb);
                    foreach (GameObject o in all)
                    {
                        foreach (Component c in o.components.ToArray()) End(c);
                        o.destroyed = true;
                        objects.Remove(o);
                    }
                    g.transform.Detach();
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    if (c is MonoBehaviour mb2) Disable(mb2);
                    End(c);
                    c.gameObject.components.Remove(c);
                    break;
                case ScriptableObject so:
                    Send(so, "OnDisable");
                    Send(so, "OnDestroy");
                    so.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        private static void End(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                Send(mb, "OnDestroy");
                StopCoroutines(mb);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        /// <summary>DontDestroyOnLoad: moves a root object to the scene that single loads keep.</summary>
        internal static void KeepOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g == null) return;
            if (g.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            bool was = g.Live;
            g.home = SceneManager.dontDestroyOnLoad;
            LiveChanged(g, was);
        }

        internal static IEnumerable<T> Live<T>() => objects.Where(g => g.Live).SelectMany(g => g.components.OfType<T>());
    }
}
