/*
 * Saved record of how many games were started; GameStateController loads it, increments
 * GamesPlayed and saves it.
 */
using System;

namespace H.Games.Rollercoaster.Output.Common {
  [Serializable]
  public class GameStateData {
    public int GamesPlayed;
  }
}
