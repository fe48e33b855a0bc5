/*
 * Full-screen image that dims whatever lies behind the top window. When that window allows it, the
 * image reports clicks so the model can close the window. WindowModel calls Refresh after each
 * change to its list. The image fades to the top window's alpha, and is disabled only after fading
 * out once no windows remain.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Windows
{
    [RequireComponent(typeof(Image))]
    public class WindowFade : MonoBehaviour, IPointerClickHandler
    {
        private bool hideOnClick;

        [SerializeField] private float fadeDuration = 0.15f;
        [SerializeField, Range(0f, 1f)] private float fadeAmount = 0.5f;

        public event UnityAction OnClick;

        private Image image;

        private Image Image => image != null ? image : image = GetComponent<Image>();

        private void Awake()
        {
            Image.enabled = false;
        }

        public void Refresh(int windowsCount, Window topWindow)
        {
            // For example, 3 windows give index 2, and 0 is the floor when none are open. If the
            // fade shares a parent with the windows, that places it just below the last child.
            transform.SetSiblingIndex(Mathf.Max(windowsCount - 1, 0));
            
            // Stopping a running tween keeps an earlier fade-out from disabling the image on
            // completion after a new window has appeared.
            if (DOTween.IsTweening(Image))
            {
                Image.DOKill();
            }
            
            if (windowsCount > 0)
            {
                Image.enabled = true;
                Image.DOFade(GetFadeAlpha(topWindow.fadeMode), fadeDuration).SetUpdate(true);
                Image.raycastTarget = topWindow.blockInput;
                hideOnClick = topWindow.hideOnFadeClick;
            }
            else
            {
                Image.DOFade(0f, fadeDuration).SetUpdate(true).OnComplete(() => Image.enabled = false);
                Image.raycastTarget = false;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (hideOnClick)
            {
                OnClick.Dispatch();
            }
        }

        private float GetFadeAlpha(WindowFadeMode fadeMode)
        {
            switch (fadeMode)
            {
                case WindowFadeMode.None:
                    return 0f;
                case WindowFadeMode.Fade:
                    return fadeAmount;
                case WindowFadeMode.Full:
                    return 1f;
                default:
                    return 0f;
            }
        }
    }
}
