/*
 * Sets a button prefab's label and can hook a click action. Each call with an action adds one more
 * listener, so two calls make both actions fire.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Windows.Data
{
    public class InfoButton : MonoBehaviour
    {
        [SerializeField] private TMP_Text text;
        [SerializeField] private Button button;
        
        private TMP_Text Text => text;
        private Button Button => button;

        public void SetupButton(string text, UnityAction action = null)
        {
            Text.text = text;

            if (action != null)
            {
                Button.onClick.AddListener(action);
            }
        }
    }
}
