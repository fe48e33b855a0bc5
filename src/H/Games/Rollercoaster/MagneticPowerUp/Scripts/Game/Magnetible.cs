/*
 * Marks a collectible as pullable; re-enabling clears Pulled so a reused item can be claimed
 * again.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game {
    public class Magnetible : MonoBehaviour {
        public  bool Pulled { get; set; }

        private void OnEnable() {
            Pulled = false;
        }
    }
}
