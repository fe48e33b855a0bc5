/*
 * Records the game start as Time.unscaledTime, seconds since startup unaffected by timeScale, in
 * the injected session statistics.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands {
    public class UpdateLastGameStartTimeCommand : HCommand {
        [Inject]
        private ISessionStatistics sessionStatistics;

        public override void Execute() {
            sessionStatistics.LastGameStartTime = Time.unscaledTime;
        }
    }
}
