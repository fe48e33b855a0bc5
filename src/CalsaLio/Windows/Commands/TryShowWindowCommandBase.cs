using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Score.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Windows.Commands
{
    /// <summary>
    /// Shows a window when its config's show conditions and the subclass's own conditions all hold.
    /// The games count at the last show is kept in prefs under LastShowPrefName.
    /// </summary>
    public abstract class TryShowWindowCommandBase : HCommand
    {
        [Inject]
        protected IConfigService configService;

        [Inject]
        protected ILifetimeStatistics lifetimeStatistics;

        [Inject]
        protected WindowFactory windowFactory;

        [Inject]
        private IScoreModel score;

        protected readonly List<Func<bool>> showConditions = new List<Func<bool>>();

        protected abstract string LastShowPrefName { get; }

        protected abstract ShowWindowConditionsData ShowConditions { get; }

        public override void Execute()
        {
            int gamesOnLastShow = HPlayerPrefs.GetInt(LastShowPrefName, 0);
            if (ShowConditions.AreConditionsMet(score, lifetimeStatistics, gamesOnLastShow) && showConditions.All(condition => condition()))
            {
                Show();
            }
        }

        protected abstract void Show();

        protected void UpdateGamesOnLastShow(int gamesPlayed)
        {
            HPlayerPrefs.SetInt(LastShowPrefName, gamesPlayed);
        }
    }
}
