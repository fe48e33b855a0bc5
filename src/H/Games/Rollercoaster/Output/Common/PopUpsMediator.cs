/*
 * Runs a single pop-up check when this component starts, through the shared PopUpsController.
 */
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    public class PopUpsMediator : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;

        private PopUpsController popUpsController;

        private void Awake()
        {
            popUpsController = gameContext.PopUpsController;
        }

        private void Start()
        {
            // Start follows the Awake and OnEnable calls of objects already in the scene, so
            // mediators there have subscribed to OnShown first.
            popUpsController.ShowNextPopUp();
        }
    }
}
