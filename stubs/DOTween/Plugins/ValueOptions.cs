// Stand-in for DG.Tweening.Plugins.Options (DOTween): how each tweened value type is seen as float components.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    internal static class ValueOptions
    {
        internal static Tweener Tween(object target, DOGetter<float> g, DOSetter<float> s, float end, float d) =>
            new Tweener(target, d, () => new[] { g() }, a => s(a[0]), new[] { end });

        internal static Tweener Tween(object target, DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, float d) =>
            new Tweener(target, d, () => Components(g()), a => s(new Vector2(a[0], a[1])), Components(end));

        internal static Tweener Tween(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d, Func<float, float> wave = null) =>
            new Tweener(target, d, () => Components(g()), a => s(new Vector3(a[0], a[1], a[2])), Components(end), wave);

        internal static Tweener Tween(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float d) =>
            new Tweener(target, d, () => Components(g()), a => s(new Color(a[0], a[1], a[2], a[3])), Components(end));

        private static float[] Components(Vector2 v) => new[] { v.x, v.y };

        private static float[] Components(Vector3 v) => new[] { v.x, v.y, v.z };

        private static float[] Components(Color c) => new[] { c.r, c.g, c.b, c.a };
    }
}
