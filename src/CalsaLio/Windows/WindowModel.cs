/*
 * Keeps the stack of open windows, with the last in the list as the top one, and keeps the shared
 * fade in step with it. Init must run before any other call: it finds the scene's WindowCanvas and
 * WindowFade, makes a fade click close the top window, and clears the stack. Showing activates a
 * window, pushes it, parents it to the canvas and starts its animation. Hiding removes it, makes
 * it non-interactive at once, and destroys its GameObject after its hide animation's duration in
 * real time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Analytics.Commands;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows
{
    [UsedImplicitly]
    public class WindowModel : IWindowModel
    {
        public event UnityAction<Window> OnWindowShow;
        public event UnityAction<Window> OnWindowHide;

        Transform IWindowModel.WindowsParent => windowCanvas.WindowParent;
        public int WindowsCount => windows.Count;

        private WindowCanvas windowCanvas;
        private WindowFade windowFade;
        
        private readonly List<Window> windows = new List<Window>();

        public void Init()
        {
            Debug.Log("[Window] Initializing...");
            windowCanvas = Object.FindObjectOfType<WindowCanvas>();
            windowFade = Object.FindObjectOfType<WindowFade>();

            windowFade.OnClick += HideTopWindow;

            Hide();
        }

        public Window GetTop()
        {
            return windows.Count > 0 ? windows[windows.Count - 1] : null;
        }

        public void Show(Window window, float delay = 0f)
        {
            // The window stays inactive until it is shown, which means for the whole wait when
            // there is a delay.
            window.gameObject.SetActive(false);
            
            if (delay > 0)
            {
                CoroutineManager.StartCoroutine(ShowDelayed(window, delay));
            }
            else
            {
                ShowNow(window);
            }
        }

        private IEnumerator ShowDelayed(Window window, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            ShowNow(window);
        }

        private void ShowNow(Window window)
        {
            // This also catches a window destroyed while its delayed show was waiting, since
            // destroyed Unity objects compare equal to null.
            if (window == null)
                return;
            
            // Relays the window's own show and hide events to the model's listeners, passing the
            // window along.
            window.OnWindowShow += () => OnWindowShow.Dispatch(window);
            window.OnWindowHide += () => OnWindowHide.Dispatch(window);
            
            window.gameObject.SetActive(true);

            var canvasGroup = window.CanvasGroup;
            if (canvasGroup != null)
            {
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
            }
            
            windows.Add(window);
            window.transform.SetParent(windowCanvas.WindowParent, false);
            window.AnimateShow();

            RefreshFade();
        }

        public void HideTopWindow()
        {
            Window topWindow = GetTop();
            
            if (topWindow != null)
            {
                Hide(topWindow);
            }
        }

        public void Hide(Window window)
        {
            // Hiding a window that is not in the stack, such as on a second hide, does nothing.
            bool removed = windows.Remove(window);
            if (removed)
            {
                var canvasGroup = window.GetComponent<CanvasGroup>();
                if (canvasGroup != null)
                {
                    canvasGroup.interactable = false;
                    canvasGroup.blocksRaycasts = false;
                }
				
                CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));

                RefreshFade();
            }
        }
        
        private IEnumerator DestroyDelayed(GameObject window, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            Object.Destroy(window);
        }

        public void Hide<T>() where T : Window
        {
            // Copied to a list first because Hide removes items from the list being searched.
            var otherWindows = windows.OfType<T>().ToList();

            foreach (var otherWindow in otherWindows)
            {
                Hide(otherWindow);
            }
        }

        public void Hide()
        {
            // Unlike Hide(window), this leaves the canvas groups interactive while the windows
            // animate out.
            foreach (var window in windows)
            {
                CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));
            }

            windows.Clear();

            RefreshFade();
        }

        private void RefreshFade()
        {
            windowFade.Refresh(windows.Count, GetTop());
        }
    }
}
