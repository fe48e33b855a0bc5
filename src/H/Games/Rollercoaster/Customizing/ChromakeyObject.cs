/*
 * Shows or hides its whole game object on request.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Customizing {
  public class ChromakeyObject : MonoBehaviour {
    public void SetVisible(bool visible) {
      gameObject.SetActive(visible);
    }
  }
}
