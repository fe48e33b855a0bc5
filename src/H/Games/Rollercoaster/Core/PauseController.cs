/*
 * Freezes Unity time by setting Time.timeScale to 0, keeps the old scale, and restores it on
 * Unpause while tracking whether the game is paused.
 */
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Context;
using CalsaLio.API;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core {
  public class PauseController {
    private float prevTimeScale;

    public bool Paused { get; private set; }

    #region Mutation methods

    public void Pause() {
      if (!Paused) {
        Paused = true;
        prevTimeScale = Time.timeScale;
        Time.timeScale = 0;
      }
    }

    public void Unpause() {
      if (Paused) {
        Paused = false;
        Time.timeScale = prevTimeScale;
      }
    }

    /// <summary>
    /// Unlike Unpause(), this runs even when not paused, and it applies the given scale instead of
    /// the one saved by Pause.
    /// </summary>
    public void Unpause(float timeScale) {
      Paused = false;
      Time.timeScale = timeScale;
    }

    #endregion
  }
}
