/*
 * Asset describing a trolley trail by its width, a position vector and a reference to its colour
 * asset.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/TrolleyTrailConfig")]
    public class TrolleyTrailConfig : ScriptableObject
    {
        public float Width;
        public Vector3 Position;
        public TrolleyTrailColorConfig Color;
    }
}
