using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
   /// <summary>
   /// Asset that builds an edge points provider from a serialized ratio.
   /// </summary>
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Points/Edge Points Provider", fileName = "Edge Points Provider")]
   public class EdgePointsProviderWrapper : ScriptableObjectWrapper<EdgePointsProvider>
   {
      [SerializeField]
      private int ratio;

      protected override void Init()
      {
         // The ratio is passed as set in the inspector, with no range check here.
         item = new EdgePointsProvider(ratio);
      }
   }
}
