/*
 * Editor-created asset that only stores two arrays of title strings, one labelled close and one
 * normal.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Common/Random Title Provider Config")]
    public class RandomTitleProviderConfig : ScriptableObject
    {
        public string[] CloseTitles;
        public string[] NormalTitles;
    }
}
