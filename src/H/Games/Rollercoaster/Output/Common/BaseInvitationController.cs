/*
 * Decides from the number of games played whether an invitation is due, using the thresholds in
 * its InvitationData, and raises OnShown when asked to show.
 */
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output.Common
{
    public class BaseInvitationController<T> : IInvitationController where T : InvitationData
    {
        protected readonly T config;

        protected BaseInvitationController(T config)
        {
            this.config = config;
        }

        public UnityAction OnShown { get; set; }

        /// <summary>
        /// Example with ShowAfterGames 3 and ShowInterval 2: 2 games gives false, 3 true, 4 false
        /// (1 % 2 is 1), 5 true. A negative interval shows only at exactly ShowAfterGames; an
        /// interval of 0 shows on every game from then on.
        /// </summary>
        public virtual bool CanShow(int gamesPlayed)
        {
            // A negative ShowAfterGames switches this invitation off for every game count.
            if (config.ShowAfterGames < 0)
            {
                return false;
            }

            if (gamesPlayed < config.ShowAfterGames)
            {
                return false;
            }

            if (gamesPlayed == config.ShowAfterGames)
            {
                return true;
            }

            if (config.ShowInterval < 0)
            {
                return false;
            }

            if (config.ShowInterval == 0)
            {
                return true;
            }

            return (gamesPlayed - config.ShowAfterGames) % config.ShowInterval == 0;
        }

        public void Show()
        {
            OnShown?.Invoke();
        }
    }
}
