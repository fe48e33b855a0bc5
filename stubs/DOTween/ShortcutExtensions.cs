// Stand-in for DG.Tweening.ShortcutExtensions (DOTween): Transform tweens, shakes, punches and DOKill.
using System;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Shakes and punches are deterministic oscillations (randomness is not used) that end at the start value.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            ValueOptions.Tween(target, () => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            ValueOptions.Tween(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            ValueOptions.Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.localScale.x, x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration);

        /// <summary>Tweens the Euler angles; Fast turns each angle the short way, FastBeyond360 goes the full distance.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener t = ValueOptions.Tween(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration);
            t.shortestAngles = mode == RotateMode.Fast;
            return t;
        }

        /// <summary>Swings the scale toward start + punch and back, vibrato times, fading out; elasticity (0-1) sizes the back swings.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            float back = Math.Max(0f, Math.Min(1f, elasticity));
            return ValueOptions.Tween(target, () => target.localScale, v => target.localScale = v, punch, duration, p =>
            {
                float s = Wave(vibrato, p);
                return (s < 0f ? s * back : s) * (1f - p);
            });
        }

        /// <summary>Snapping rounds the shaken position to whole units; the shake always fades out.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
        {
            // All three axes follow the same sine, so the position only swings back and forth
            // along the strength vector through the start point. For example, a strength of (1, 1,
            // 0) moves only along that diagonal. DOTween instead picks a new random direction for
            // each shake.
            Tweener t = ValueOptions.Tween(target, () => target.position, v => target.position = v, strength, duration, Shake(vibrato, true));
            t.snapping = snapping;
            return t;
        }

        /// <summary>
        /// The same in-phase wave is used here, so all three angles swing together by the same
        /// amount instead of in random directions as in DOTween. Unlike DOShakePosition, fadeOut is
        /// honoured.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut) =>
            ValueOptions.Tween(target, () => target.localRotation.eulerAngles, v => target.localRotation = Quaternion.Euler(v),
                new Vector3(strength, strength, strength), duration, Shake(vibrato, fadeOut));

        public static Tweener DOShakeScale(this Transform target, float duration, float strength) =>
            target.DOShakeScale(duration, new Vector3(strength, strength, strength));

        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
            ValueOptions.Tween(target, () => target.localScale, v => target.localScale = v, strength, duration, Shake(vibrato, fadeOut));

        /// <summary>Kills the tweens (not those inside sequences) that run on this target.</summary>
        public static void DOKill(this Component target)
        {
            // DOTween's DOKill returns the number of tweens it killed and can complete them first.
            // This one returns nothing and never completes them, so their OnComplete callbacks do
            // not fire.
            foreach (Tween t in Core.TweenManager.Of(target)) t.active = false;
        }

        private static float Wave(int vibrato, float p) => (float)Math.Sin(2.0 * Math.PI * vibrato * p);

        private static Func<float, float> Shake(int vibrato, bool fadeOut) => p => Wave(vibrato, p) * (fadeOut ? 1f - p : 1f);
    }
}
