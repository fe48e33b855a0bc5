/*
 * Opens the URL set in the inspector when the button on the same object is clicked. The click
 * listener is attached once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Vip
{
    [RequireComponent(typeof(Button))]
    public class VipLinkButton : MonoBehaviour
    {
        [SerializeField]
        private string url;

        private void Awake()
        {
            var button = GetComponent<Button>();
            button.onClick.AddListener(Click);
        }

        private void Click()
        {
            Application.OpenURL(url);
        }
    }
}
