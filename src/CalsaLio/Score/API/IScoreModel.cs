/*
 * Declares the current and best score with change events and the last game's score as a percent of
 * best. It can try to update the best, reset the current score and record the last game.
 */
using UnityEngine.Events;

namespace CalsaLio.Score.API
{
    public interface IScoreModel
    {
        int CurrentScore { get; set; }
        int BestScore { get; }
        float PercentOfBestScoreInLastGame { get; }
        event UnityAction<int> OnCurrentScoreChange;
        event UnityAction<int> OnBestScoreChange;
        bool TryUpdateBestScore();
        void ResetCurrentScore();
        void UpdateLastGameScore();
    }
}
