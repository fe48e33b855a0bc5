using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Paths.Points;
using UnityEngine;
 
namespace H.Games.Rollercoaster.Paths.Segments.Initializers
{
   /// <summary>
   /// Asset that assembles a segment initializer from its config (the density), the edge and line
   /// point providers and the segment and border pools.
   /// </summary>
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Initializers/Segment Initializer", fileName = "Segment Initializer")]
   public class SegmentInitializerWrapper : ScriptableObjectWrapper<SegmentInitializer>
   {
      [SerializeField]
      private SegmentInitializerConfig config;

      [SerializeField]
      private SegmentPoolWrapper segmentPoolWrapper;

      [SerializeField]
      private SegmentPoolWrapper borderPoolWrapper;

      [SerializeField]
      private EdgePointsProviderWrapper edgePointsProviderWrapper;

      [SerializeField]
      private LinePointsProviderWrapper linePointsProviderWrapper;

      

      protected override void Init()
      {
         // All four wrapper fields must be assigned; their Items are read here without checks.
         item = new SegmentInitializer(
            config,
            edgePointsProviderWrapper.Item,
            linePointsProviderWrapper.Item,
            segmentPoolWrapper.Item,
            borderPoolWrapper.Item);
      }
   }
}
