/*
 * Holds the current game state, raises OnStateChanged on each real change, and counts started
 * games in a GameStateData loaded and saved through the framework wrapper.
 */
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core {
  public class GameStateController : IGameStateController {
    public UnityAction<GameStateEnum> OnStateChanged { get; set; }
    
    public GameStateEnum State {
      get => state;
      private set {
        // Assigning the same state again is ignored, so OnStateChanged fires only when the value
        // differs.
        if (state == value) {
          return;
        }
        
        state = value;
        OnStateChanged?.Invoke(state);
      }
    }

    public int GamesPlayed => data.GamesPlayed;

    private readonly IFrameworkWrapper framework;
    private readonly GameStateData data;
    
    private GameStateEnum state;

    public GameStateController(IFrameworkWrapper framework) {
      this.framework = framework;
      data = framework.Load<GameStateData>();
    }

    /// <summary>
    /// The state event fires before the counter is incremented and saved, so its handlers still
    /// read the old GamesPlayed.
    /// </summary>
    public void StartGame() {
      State = GameStateEnum.Playing;
      data.GamesPlayed++;
      framework.Save(data);
    }

    public void StartContinueGame() {
      State = GameStateEnum.ContinuePlaying;
    }

    public void EndGame() {
      State = GameStateEnum.Failed;
    }

    public void ContinueGame() {
      State = GameStateEnum.ContinueIdle;
    }
  }
}
