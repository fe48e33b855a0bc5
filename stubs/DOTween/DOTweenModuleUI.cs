// Stand-in for DOTween's UI, sprite and TextMeshPro shortcuts (DOTween modules): anchors, colours and fades.
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Snapping rounds the tweened values to whole numbers.</summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Snap(ValueOptions.Tween(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration), snapping);

        /// <summary>
        /// Unlike DOTween, whose DOAnchorPosX and DOAnchorPosY take an optional snapping argument,
        /// these two stubs have none, so their values are never rounded.
        /// </summary>
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);

        public static Tweener DOAnchorMin(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Snap(ValueOptions.Tween(target, () => target.anchorMin, v => target.anchorMin = v, endValue, duration), snapping);

        public static Tweener DOAnchorMax(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Snap(ValueOptions.Tween(target, () => target.anchorMax, v => target.anchorMax = v, endValue, duration), snapping);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.alpha, a => target.alpha = a, endValue, duration);

        /// <summary>Images and TextMeshPro texts are graphics.</summary>
        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            ValueOptions.Tween(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.color.a, a => target.color = Alpha(target.color, a), endValue, duration);

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            ValueOptions.Tween(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            ValueOptions.Tween(target, () => target.color.a, a => target.color = Alpha(target.color, a), endValue, duration);

        private static Color Alpha(Color c, float a) => new Color(c.r, c.g, c.b, a);

        private static Tweener Snap(Tweener t, bool snapping)
        {
            t.snapping = snapping;
            return t;
        }
    }
}
