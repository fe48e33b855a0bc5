/*
 * Show and Hide contract for views, implemented by SimpleView and AnimatorView.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.View
{
    public abstract class ViewBase : MonoBehaviour
    {
        public abstract void Show();
        public abstract void Hide();
    }
}
