/*
 * Reusable shape of item positions. Manual uses a fixed list of 2D offsets. Circle places points
 * on a circle of Radius, from AngleRange.Min up to Max in steps of AngleDelta.
 * SoftCurrencyProvider reads only the fields that match Type.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    [CreateAssetMenu(menuName = "Dorrania/Currencies/Item Preset Data")]
    public class ItemPresetData : BaseConfig
    {
        public TypeEnum Type;

        [Header("Manual")] 
        public Vector2[] Positions;

        #region Circle

        [Header("Circle")]
        public FloatRange AngleRange;
        public float AngleDelta;
        public float Radius;

        #endregion


        public enum TypeEnum
        {
            Manual,
            Circle
        }
    }
}
