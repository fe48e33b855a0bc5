/*
 * Connects GameCustomizing to the scene. It registers the developer actions when the component is
 * enabled and removes them when it is disabled. It also hides every ChromakeyObject while
 * chromakey is enabled, and in the editor it maps the D and F keys to killing and damaging the
 * player.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Customizing {
  public class GameCustomizingMediator : MonoBehaviour {
    [SerializeField] private GameContext gameContext;

    private GameCustomizing customizing;
    private ChromakeyObject[] items;

    private void Awake() {
      customizing = gameContext.GameCustomizing;
    }

    private void Start() {
      // The final true makes the delay ignore Time.timeScale, so it still fires while the game is
      // paused.
      DOVirtual.DelayedCall(0.1f, () => {
        SetItemsVisible(!HApi.Development.IsChromakeyEnabled());
      }, true);
    }

    #region Event handlers

    private void OnEnable() {
      customizing.Subscribe();
      HApi.Development.OnChromakeyStateSwitched += HandleChromakeyStateSwitched;
    }

    private void OnDisable() {
      customizing.Unsubscribe();
      HApi.Development.OnChromakeyStateSwitched -= HandleChromakeyStateSwitched;
    }

    private void HandleChromakeyStateSwitched(Color color, bool isEnabled) {
      SetItemsVisible(!isEnabled);
    }

    #endregion

    private void SetItemsVisible(bool visible) {
      TryInitItems();
      foreach (var item in items) {
        item.SetVisible(visible);
      }
    }

    private void TryInitItems() {
      // The lookup runs only once, so ChromakeyObjects created or activated later are not in the
      // cached array.
      if (items == null) {
        items = FindObjectsOfType<ChromakeyObject>();
      }
    }

    private void Update() {
      if (!Application.isEditor) return;

      // Kill
      if (Input.GetKeyDown(KeyCode.D)) {
        customizing.KillPlayer();
      }

      // Damage
      if (Input.GetKeyDown(KeyCode.F)) {
        customizing.DamagePlayer();
      }
    }
  }
}
