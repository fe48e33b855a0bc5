/*
 * Shared base for join point provider assets, so fields accept variants such as counter or middle.
 */
using H.Games.Rollercoaster.Common.Wrappers;

namespace H.Games.Rollercoaster.Paths.Points
{
   public abstract class JoinPointsProviderWrapper : ScriptableObjectWrapper<IJoinPointsProvider>
   {
      protected JoinPointsProviderWrapper()
      {
      }
   }
}
