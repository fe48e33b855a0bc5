using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Points
{
   /// <summary>
   /// Asset that builds a line points provider from separate start and end join point providers and
   /// a config of their counts.
   /// </summary>
   [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Points/Line Points Provider", fileName = "Line Points Provider")]
   public class LinePointsProviderWrapper : ScriptableObjectWrapper<LinePointsProvider>
   {
      [SerializeField]
      private LinePointsProviderConfig config;

      [SerializeField]
      private JoinPointsProviderWrapper startJoinPointsProviderWrapper;

      [SerializeField]
      private JoinPointsProviderWrapper endJoinPointsProviderWrapper;

      protected override void Init()
      {
         // Argument order is the config (the start and end counts), start provider, end provider;
         // both providers must be assigned before Init runs.
         item = new LinePointsProvider(
            config,
            startJoinPointsProviderWrapper.Item,
            endJoinPointsProviderWrapper.Item);
      }
   }
}
