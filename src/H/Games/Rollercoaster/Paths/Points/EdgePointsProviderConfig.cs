/*
 * Ratio is EdgePointsProvider's sampling step; values below 1 make it throw.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    [CreateAssetMenu(menuName = "Dorrania/Paths Init/Points/Edge Points Provider Config")]
    public class EdgePointsProviderConfig : ScriptableObject
    {
        public int Ratio;
    }
}
