/*
 * Asset holding the anchored-space y offset that the vertical aligner adds after matching a
 * target's height.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Common/Vertical Aligner")]
    public class VerticalItemAlignerConfig : ScriptableObject
    {
        public float AnchoredOffsetY;
    }
}
