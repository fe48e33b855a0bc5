/*
 * Logs a death event whose name ends in the death count, so three deaths during gameplay give
 * death_3.
 */
using CalsaLio.Core.Models;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Analytics.Commands
{
    public class GameLostAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private IGameEndModel gameEndModel;
        
        public override void Execute()
        {
            string evName = AnalyticsCategory.Gameplay.DEATH_ + gameEndModel.DeathsDuringGameplayCount;
            AnalyticsEvent ev = Event(evName).ST1(AnalyticsCategory.GAMEPLAY);
            // prefab_name is added only when a death reason is set; otherwise the key is absent.
            if (gameEndModel.DeathReason.IsNotEmpty())
            {
                ev.Parameter(AnalyticsCategory.Gameplay.PREFAB_NAME, gameEndModel.DeathReason);
            }
        
            analytics.LogEvent(ev);
        }
    }
}
