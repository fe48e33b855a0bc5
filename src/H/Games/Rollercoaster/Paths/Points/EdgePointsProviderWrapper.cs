using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
   /// <summary>
   /// Asset that builds an edge points provider from a serialized config (its ratio).
   /// </summary>
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Points/Edge Points Provider", fileName = "Edge Points Provider")]
   public class EdgePointsProviderWrapper : ScriptableObjectWrapper<EdgePointsProvider>
   {
      [SerializeField]
      private EdgePointsProviderConfig config;

      protected override void Init()
      {
         // The config is passed as set in the inspector, with no range check of its ratio here.
         item = new EdgePointsProvider(config);
      }
   }
}
