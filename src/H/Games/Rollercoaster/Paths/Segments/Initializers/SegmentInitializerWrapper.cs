using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Paths.Points;
using UnityEngine;
 
namespace H.Games.Rollercoaster.Paths.Segments.Initializers
{
   /// <summary>
   /// Asset that assembles a segment initializer from the edge and line point providers, the
   /// segment pool and a density value.
   /// </summary>
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Segments/Initializers/Segment Initializer", fileName = "Segment Initializer")]
   public class SegmentInitializerWrapper : ScriptableObjectWrapper<SegmentInitializer>
   {
      [SerializeField]
      private float density;

      [SerializeField]
      private SegmentPoolWrapper segmentPoolWrapper;

      [SerializeField]
      private EdgePointsProviderWrapper edgePointsProviderWrapper;

      [SerializeField]
      private LinePointsProviderWrapper linePointsProviderWrapper;

      

      protected override void Init()
      {
         // All three wrapper fields must be assigned; their Items are read here without checks.
         item = new SegmentInitializer(
            edgePointsProviderWrapper.Item,
            linePointsProviderWrapper.Item,
            segmentPoolWrapper.Item,
            density);
      }
   }
}
