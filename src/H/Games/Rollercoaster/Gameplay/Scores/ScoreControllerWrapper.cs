/*
 * Builds the scene's score controller, seeding it with the best score read from the gameplay API
 * when the item is created.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using CalsaLio.API;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    public class ScoreControllerWrapper : MonoBehaviourWrapper<ScoreController>
    {
        protected override ScoreController CreateItem()
        {
            return new ScoreController(HApi.Gameplay.GetBestScore());
        }
    }
}
