/*
 * Hooks ChallengesModel to the complete and fail signals; before it runs, completions aren't
 * recorded.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class InitChallengesCommand : HCommand
    {
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            challengesModel.Init();
        }
    }
}
