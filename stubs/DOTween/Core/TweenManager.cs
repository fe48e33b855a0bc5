// Stand-in for DOTween's update loop and getter/setter delegates (DOTween): a hidden object whose Update advances the tweens.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Keeps the root tweens. A tween starts on the frame after the one it was made in; one whose target was
    /// destroyed is dropped silently. Engine.Reset drops every tween.
    /// </summary>
    internal sealed class TweenManager : MonoBehaviour
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenManager runner;

        static TweenManager() => Engine.OnReset += tweens.Clear;

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenManager>();
            }
            t.born = Engine.FrameCount;
            tweens.Add(t);
        }

        internal static IEnumerable<Tween> Of(object target)
        {
            foreach (Tween t in tweens)
                if (t.active && !t.nested && t.target == target) yield return t;
        }

        private void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.nested || !t.playing || t.born == Engine.FrameCount) continue;
                if (t.Dead) t.active = false;
                else t.Update(t.independent ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.nested);
        }
    }
}
