// Stand-in for UnityEngine.UI.Button (Unity UI): onClick, raised by the stand-in-only Click() that tests and the start use.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        /// <summary>Stand-in only: a tap on the button; raises onClick when it is active and interactable, and no CanvasGroup
        /// over it turns interaction off, as the EventSystem would.</summary>
        public void Click()
        {
            if (TakesTap())
            {
                onClick.Invoke();
            }
        }
    }
}
