/*
 * Reference-counts requests to show a loading window: the first TryShow, or any with fullFade,
 * creates and shows the window, each TryShow restarts a realtime hide timer, and TryHide hides
 * once the count drops back to zero. Whichever comes first, the last TryHide or the timer, hides
 * the window and resets the count to zero, so the window is hidden at most the hide duration after
 * the latest TryShow.
 */
using System.Collections;
using CalsaLio.Utils;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    [UsedImplicitly]
    public class AsyncLoaderModel : IAsyncLoaderModel
    {
        private const float ASYNC_LOADER_DURATION = 3f;
        
        private readonly WindowFactory windowFactory;
        private readonly IWindowModel windowModel;
        private Coroutine hideCor;
        private int count;
        
        private int Count
        {
            get => count;
            // Clamped at zero, so a TryHide with nothing shown leaves the count at 0 and still
            // calls Hide.
            set => count = Mathf.Clamp(value, 0, int.MaxValue);
        }
        
        public AsyncLoaderModel(WindowFactory windowFactory, IWindowModel windowModel)
        {
            this.windowFactory = windowFactory;
            this.windowModel = windowModel;
        }

        public void TryShow(bool fullFade = false)
        {
            TryShow(fullFade, ASYNC_LOADER_DURATION);
        }

        public void TryShow(float customHideDuration)
        {
            TryShow(false, customHideDuration);
        }
        
        /// <summary>
        /// Example: two TryShow calls make the count 2 and show the window once; one TryHide leaves
        /// 1 and the window stays; the second brings 0 and hides it. If 3 seconds pass after the
        /// last TryShow first, the timer hides it and zeroes the count.
        /// </summary>
        public void TryShow(bool fullFade, float customHideDuration)
        {
            Count++;
            if (Count == 1 || fullFade)
                Show(fullFade);
            StartHideCor(customHideDuration);
        }
        
        public void TryHide()
        {
            Count--;
            if(Count == 0)
                Hide();
        }

        private IEnumerator HideCor(float duration)
        {
            // A realtime wait keeps the timeout running while Time.timeScale is zero.
            yield return new WaitForSecondsRealtime(duration);
            
            Hide();
        }

        private void Show(bool fullFade)
        {
            // Any existing loader window is hidden first, so a fullFade request replaces it with a
            // fresh window.
            windowModel.Hide<AsyncLoaderWindow>();
            
            var constructor = new AsyncLoaderWindowConstructor(fullFade);
            windowFactory.CreateWindow<AsyncLoaderWindow,AsyncLoaderWindowConstructor>(constructor)
                .Show(0f);
        }

        private void Hide()
        {
            StopHideCor();
            Count = 0;
            
            windowModel.Hide<AsyncLoaderWindow>();
        }

        private void StartHideCor(float duration)
        {
            StopHideCor();
            
            hideCor = CoroutineManager.StartCoroutine(HideCor(duration));
        }

        private void StopHideCor()
        {
            if (hideCor != null)
            {
                CoroutineManager.StopCoroutine(hideCor);
                hideCor = null;
            }
        }
    }
}
