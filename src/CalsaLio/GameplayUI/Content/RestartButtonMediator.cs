/*
 * Restarts the game on a click, except while a challenge is active.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content
{
    public class RestartButtonMediator : HButtonMediator<HButton>
    {
        [Inject] private GameRestartSignal gameRestart;

        [Inject] private ShowChallengePausePopupSignal showChallengePausePopup;
        [Inject] private IChallengesModel challengesModel;

        protected override void OnClick()
        {
            if (!challengesModel.IsChallengeActive)
            {
                gameRestart.Dispatch();
            }
            else
            {
                // During a challenge, the click opens the challenge pause popup for the active
                // challenge's id instead of restarting.
                showChallengePausePopup.Dispatch(challengesModel.ActiveChallenge.ConfigData.Id); 
            }
        }
    }
}
