using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
   /// <summary>
   /// Asset that builds a line points provider from separate start and end join point providers and
   /// counts.
   /// </summary>
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Points/Line Points Provider", fileName = "Line Points Provider")]
   public class LinePointsProviderWrapper : ScriptableObjectWrapper<LinePointsProvider>
   {
      [SerializeField]
      private int numOfStartJoinPoints;

      [SerializeField]
      private int numOfEndJoinPoints;

      [SerializeField]
      private JoinPointsProviderWrapper startJoinPointsProviderWrapper;

      [SerializeField]
      private JoinPointsProviderWrapper endJoinPointsProviderWrapper;

      protected override void Init()
      {
         // Argument order is start provider, end provider, start count, end count; both providers
         // must be assigned before Init runs.
         item = new LinePointsProvider(
            startJoinPointsProviderWrapper.Item,
            endJoinPointsProviderWrapper.Item,
            numOfStartJoinPoints,
            numOfEndJoinPoints);
      }
   }
}
