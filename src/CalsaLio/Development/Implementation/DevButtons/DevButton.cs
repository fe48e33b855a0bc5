/*
 * A pooled dev-panel button that shows a title and runs the given action when pressed. It appends
 * " (invalid)" to the title when action.IsValid() is false.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.DevButtons
{
    public class DevButton : MonoBehaviour
    {
        [SerializeField]
        private Text title;

        [SerializeField]
        private Button button;

        public void Setup(string titleText, UnityEngine.Events.UnityAction action)
        {
            title.text = action.IsValid() ? titleText : titleText + " (invalid)";
            // Instances are reused from the pool, so old listeners go first; otherwise one press
            // would also run earlier actions.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => action.Dispatch());
        }
    }
}
