// Stand-in for DG.Tweening.TweenSettingsExtensions and TweenExtensions (DOTween): chained settings and play control.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t.SetEase(ease, Eases.Overshoot);

        /// <summary>The overshoot applies to the Back eases.</summary>
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            t.ease = Eases.Get(ease, overshoot);
            return t;
        }

        /// <summary>The amplitude is the Back eases' overshoot; no ease used has a period.</summary>
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween => t.SetEase(ease, amplitude);

        /// <summary>The curve is stretched over the tween, from 0 to its last key's time.</summary>
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            float length = animCurve.keys.Length > 0 ? animCurve.keys[animCurve.keys.Length - 1].time : 1f;
            t.ease = p => animCurve.Evaluate(p * length);
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>Waits before the first loop; inside a sequence it moves the tween later on the timeline.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = t.delayLeft = delay;
            return t;
        }

        /// <summary>True runs on unscaled time, so the tween plays while timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.independent = isIndependentUpdate;
            return t;
        }

        /// <summary>The end value becomes an offset from the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.relative = true;
            return t;
        }

        /// <summary>False keeps the tween after it completes, so it can be restarted.</summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    /// <summary>Control calls on a null or killed tween do nothing.</summary>
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (Alive(t) && !t.complete) t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (Alive(t)) t.playing = false;
            return t;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Alive(t)) return;
            if (complete) t.Complete();
            t.active = false;
        }

        /// <summary>Jumps to the end and calls OnComplete; withCallbacks also fires the sequence callbacks passed.</summary>
        public static void Complete(this Tween t, bool withCallbacks = false)
        {
            if (Alive(t) && !t.complete && !float.IsInfinity(t.Full))
            {
                t.delayLeft = 0f;
                t.Goto(t.Full, withCallbacks);
                t.Finish();
            }
        }

        /// <summary>Rewinds to the start values and plays again, delay included.</summary>
        public static void Restart(this Tween t)
        {
            if (!Alive(t)) return;
            t.Reset();
            t.delayLeft = t.delay;
            t.complete = false;
            t.playing = true;
        }

        public static bool IsPlaying(this Tween t) => Alive(t) && t.playing;

        /// <summary>Length without the delay; with loops it is infinite for endless loops.</summary>
        public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? t.Full : t.duration;

        private static bool Alive(Tween t) => t != null && t.active;
    }
}
