/*
 * Gives a scene object a public call that deactivates its whole GameObject.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Customizing {

    public class Deactivable : MonoBehaviour {

        public void Deactivate () {
            gameObject.SetActive (false);
        }
    }
}
