/*
 * The best-score text type used in the gameplay UI, bound to its own mediator.
 */
using CalsaLio.Score.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.TopBar.Score
{
    public class GameplayBestScoreView : BestScoreView
    {
    }
}
