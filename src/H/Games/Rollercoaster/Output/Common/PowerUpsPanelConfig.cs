/*
 * Tuning for the panel's hide animation: per-button stagger delay, slide duration and target
 * anchored X.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Common/Power Ups Panel")]
    public class PowerUpsPanelConfig : BaseConfig
    {
        public float HideInterval;
        public float HideDuration;
        public float HidePositionX;
    }
}
