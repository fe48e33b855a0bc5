// Stand-in for DG.Tweening.Tween and Tweener (DOTween): timing (delay, loops, ease, play state) and value tweens.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    /// <summary>A timed animation: its position maps through loops, yoyo and ease to a local time that subclasses render.</summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, delayLeft, pos, last = -1f;
        internal int born, loops = 1, loop;
        internal LoopType loopType;
        internal Func<float, float> ease;
        internal bool relative, independent, autoKill = true, playing = true, complete, active = true, nested;
        internal TweenCallback onComplete;

        internal Tween() => TweenManager.Add(this);

        /// <summary>Length of all loops, without the delay.</summary>
        internal float Full => loops < 0 ? (duration > 0f ? float.PositiveInfinity : 0f) : duration * loops;

        /// <summary>True when a target of this tween has been destroyed.</summary>
        internal abstract bool Dead { get; }

        /// <summary>Shows local time to (eased, in one loop), coming from local time from (-1: not shown yet).</summary>
        internal abstract void Render(float from, float to, bool callbacks);

        /// <summary>Advances a playing root tween, delay first; completes it at the end of its last loop.</summary>
        internal void Update(float dt)
        {
            if (delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return;
                dt = -delayLeft;
                delayLeft = 0f;
            }
            Goto(pos + dt, true);
            if (pos >= Full) Finish();
        }

        /// <summary>Moves to a position in the whole tween (all loops): Restart loops rewind, yoyo loops turn back.</summary>
        internal void Goto(float to, bool callbacks)
        {
            to = Math.Max(0f, Math.Min(to, Full));
            int l = duration > 0f ? (int)Math.Min(Math.Floor(to / duration), loops < 0 ? int.MaxValue : loops - 1) : 0;
            if (l < loop) Reset();
            if (l > loop)
            {
                float end = At(loop, duration);
                Render(last, end, callbacks);
                if (loopType == LoopType.Restart)
                {
                    Render(end, 0f, false);
                    end = -1f;
                }
                last = end;
                loop = l;
            }
            float local = At(l, to - l * duration);
            Render(last, local, callbacks);
            last = local;
            pos = to;
        }

        /// <summary>Rewinds to the start, showing the start values of what has played.</summary>
        internal void Reset()
        {
            if (last >= 0f) Render(last, 0f, false);
            pos = 0f;
            loop = 0;
            last = -1f;
        }

        internal void Finish()
        {
            complete = true;
            playing = false;
            onComplete?.Invoke();
            if (autoKill && complete) active = false;
        }

        private float At(int l, float raw)
        {
            if (duration <= 0f) return 0f;
            if (loopType == LoopType.Yoyo && l % 2 == 1) raw = duration - raw;
            return ease == null ? raw : ease(raw / duration) * duration;
        }
    }

    /// <summary>
    /// Tweens a value, seen as its float components, from the value its target has when it starts. A wave (shake,
    /// punch) instead offsets the start value by its amount times the wave.
    /// </summary>
    public sealed class Tweener : Tween
    {
        private readonly Func<float[]> get;
        private readonly Action<float[]> set;
        private readonly float[] endValue;
        private readonly Func<float, float> wave;
        private float[] start, amount;
        internal bool shortestAngles, snapping;

        internal Tweener(object target, float duration, Func<float[]> get, Action<float[]> set, float[] endValue, Func<float, float> wave = null)
        {
            this.target = target;
            this.duration = duration;
            this.get = get;
            this.set = set;
            this.endValue = endValue;
            this.wave = wave;
            ease = Eases.Get(Ease.OutQuad, Eases.Overshoot);
        }

        internal override bool Dead => target is UnityEngine.Object o && o == null;

        internal override void Render(float from, float to, bool callbacks)
        {
            if (start == null)
            {
                start = get();
                amount = new float[start.Length];
                for (int i = 0; i < start.Length; i++)
                {
                    float d = wave != null || relative ? endValue[i] : endValue[i] - start[i];
                    amount[i] = shortestAngles ? ((d % 360f) + 540f) % 360f - 180f : d;
                }
            }
            float p = duration > 0f ? to / duration : 1f, w = wave == null ? p : wave(p);
            float[] v = new float[start.Length];
            for (int i = 0; i < v.Length; i++)
            {
                v[i] = start[i] + amount[i] * w;
                if (snapping) v[i] = (float)Math.Round(v[i]);
            }
            set(v);
        }
    }
}
