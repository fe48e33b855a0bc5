/*
 * Holds a text label on an arrow object and lets callers replace its text.
 */
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class InvitationArrow : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI label;

        public void SetLabel(string text)
        {
            label.text = text;
        }
    }
}
