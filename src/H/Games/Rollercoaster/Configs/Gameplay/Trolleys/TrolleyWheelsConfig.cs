/*
 * Asset holding two Vector3 values, one for the left wheel and one for the right.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/TrolleyWheelsConfig")]
    public class TrolleyWheelsConfig : ScriptableObject
    {
        public Vector3 Left;
        public Vector3 Right;
    }
}
