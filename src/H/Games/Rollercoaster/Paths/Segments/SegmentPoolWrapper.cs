/*
 * Asset that builds a SegmentPool of the start size set in the inspector and then lets a score
 * controller be attached to that pool.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments
{
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Segment Pool", fileName = "Segment Pool")]
   public class SegmentPoolWrapper : ScriptableObjectWrapper<SegmentPool>
   {
      [SerializeField]
      private int startPoolSize;
      
      protected override void Init()
      {
         item = new SegmentPool(startPoolSize);
      }

      /// <summary>
      /// Forwards to the pool, so the item must already exist from the parameterless Init.
      /// </summary>
      public void Init(ScoreControllerWrapper scoreControllerWrapper)
      {
         item.Init(scoreControllerWrapper);
      }
   }
}
