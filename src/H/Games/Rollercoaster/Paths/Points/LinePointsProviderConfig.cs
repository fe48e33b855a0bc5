/*
 * How many join points LinePointsProvider inserts after the first and before the last curve point.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
    [CreateAssetMenu(menuName = "Dorrania/Paths Init/Points/Line Points Provider Config")]
    public class LinePointsProviderConfig : ScriptableObject
    {
        [SerializeField]
        public int NumOfStartJoinPoints;
        [SerializeField]
        public int NumOfEndJoinPoints;
    }
}
