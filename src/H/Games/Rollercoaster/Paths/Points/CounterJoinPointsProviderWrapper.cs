/*
 * Create-menu asset whose Init supplies a new CounterJoinPointsProvider, built without settings,
 * as its join points provider.
 */
using UnityEngine;
 
namespace H.Games.Rollercoaster.Paths.Points
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Points/Counter Join Points Provider", fileName = "Counter Join Points Provider")]
   public class CounterJoinPointsProviderWrapper : JoinPointsProviderWrapper
   {

      protected override void Init()
      {
         item = new CounterJoinPointsProvider();
      }
   }
}
