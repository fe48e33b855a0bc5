using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Utils.UI
{
    /// <summary>
    /// Raises its RectTransform above its start position, e.g. over an ad banner.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class VerticalPositionChanger : View
    {
        private RectTransform rect;
        private Vector2 startPosition;

        protected override void Awake()
        {
            // Kept before registering, since the mediator may move the view at once.
            rect = GetComponent<RectTransform>();
            startPosition = rect.anchoredPosition;
            base.Awake();
        }

        /// <summary>
        /// Pixels are turned into local units by the lossy scale.
        /// </summary>
        public void SetOffset(float pxHeight)
        {
            var position = startPosition;
            position.y += pxHeight / transform.lossyScale.y;
            rect.anchoredPosition = position;
        }
    }
}
