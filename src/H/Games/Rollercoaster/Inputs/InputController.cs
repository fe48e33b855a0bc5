using CalsaLio.Utils;
using H.Games.Rollercoaster.Context;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Inputs {
  /// <summary>
  /// The player's hold on the screen (touch or mouse), polled through HInput as one of
  /// GameContext's real-time items, so it is not read while paused.
  /// </summary>
  public class InputController : IUpdateable {
    public UnityAction OnInputStarted;

    /// <summary>
    /// True while the screen is held.
    /// </summary>
    public bool IsInputOn { get; private set; }

    public void Update(float deltaTime) {
      IsInputOn = HInput.IsInputPressed();
      if (HInput.IsInputDown()) {
        OnInputStarted?.Invoke();
      }
    }
  }
}
