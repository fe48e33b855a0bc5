/*
 * Declares a window manager that shows windows with an optional delay. It can hide the top window,
 * a given window, windows of a type, or all of them. It exposes the top window, the count, show
 * and hide events and the parent Transform.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows
{
    public interface IWindowModel
    {
        void Init();
        Window GetTop();
        void Show(Window window, float delay = 0);
        void HideTopWindow();
        void Hide(Window window);
        void Hide<T>() where T : Window;
        void Hide();
        int WindowsCount { get; }
        event UnityAction<Window> OnWindowShow;
        event UnityAction<Window> OnWindowHide;
        Transform WindowsParent { get; }
    }
}
