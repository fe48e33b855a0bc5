// Stand-in for DG.Tweening.DOTween and DOVirtual (DOTween): tween factories, queries and the small enums and delegates.
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public enum LogBehaviour { ErrorsOnly }

    public static class DOTween
    {
        /// <summary>Nothing to set up: tweens are always in safe mode (a destroyed target kills its tween) and log nothing.</summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            ValueOptions.Tween(null, getter, setter, endValue, duration);

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            ValueOptions.Tween(null, getter, setter, endValue, duration);

        /// <summary>True while a tween (not one inside a sequence) of this target is alive.</summary>
        public static bool IsTweening(object targetOrId) => TweenManager.Of(targetOrId).Any();
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds, by default in unscaled time.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
            DOTween.Sequence().AppendInterval(delay).AppendCallback(callback).SetUpdate(ignoreTimeScale);
    }
}
