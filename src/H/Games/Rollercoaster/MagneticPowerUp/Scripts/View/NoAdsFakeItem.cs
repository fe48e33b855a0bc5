/*
 * Each frame, copies whether the remove-ads bottom button is active and enabled onto another
 * GameObject.
 */
using CalsaLio.GameplayUI.BottomMenu;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View
{
    public class NoAdsFakeItem : MonoBehaviour
    {
        [SerializeField]
        private GameObject item;
        private RemoveAdsBottomButton button;
        private void Awake()
        {
            // Passing true includes inactive objects in the search.
            button = FindObjectOfType<RemoveAdsBottomButton>(true);
        }

        private void Update()
        {
            item.SetActive(button.isActiveAndEnabled);
        }
    }
}
