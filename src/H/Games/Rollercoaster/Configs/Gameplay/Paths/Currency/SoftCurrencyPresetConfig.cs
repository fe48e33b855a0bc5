/*
 * Holds one list of positions as an asset, from which the soft-currency config picks at random.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Gameplay/Paths/Currency/SoftCurrencyPresetConfig")]
    public class SoftCurrencyPresetConfig : BaseConfig
    {
        public Vector3[] Positions;
    }
}
