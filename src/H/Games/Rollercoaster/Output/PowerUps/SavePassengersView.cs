/*
 * Save-passengers popup: exposes its action and exit buttons to the mediator and writes the save
 * percent into the description.
 */
using H.Games.Rollercoaster.Common.View;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class SavePassengersView : AnimatorView
    {
        [SerializeField] private SavePassengersConfig config;
        public Button ActionButton;
        public Button ExitButton;
        [SerializeField] private TextMeshProUGUI description;


        public void SetSavePercent(int percent)
        {
            description.text = string.Format(config.Description, percent);
        }
    }
}
