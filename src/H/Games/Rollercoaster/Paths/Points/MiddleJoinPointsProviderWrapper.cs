/*
 * Create-menu asset whose Init supplies a new MiddleJoinPointsProvider, built without settings, as
 * its join points provider.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Points/Middle Join Points Provider", fileName = "Middle Join Points Provider")]
   public class MiddleJoinPointsProviderWrapper : JoinPointsProviderWrapper
   {

      protected override void Init()
      {
         item = new MiddleJoinPointsProvider();
      }
   }
}
