// Stand-in for UnityEngine.UI.Toggle (Unity UI): isOn raises onValueChanged when the value changes; the stand-in-only Click()
// that the start uses flips it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        private bool on = true;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        /// <summary>Stand-in only: a tap on the toggle; flips isOn when it is active and interactable, and no CanvasGroup
        /// over it turns interaction off, as the EventSystem would.</summary>
        public void Click()
        {
            if (TakesTap())
            {
                isOn = !isOn;
            }
        }
    }
}
